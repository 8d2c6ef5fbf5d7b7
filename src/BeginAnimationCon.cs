/*
 * Drives the opening in order. PlayOpening hooks MovieOver onto the movie's finish event and
 * starts the movie, and MovieOver switches on the field dialogue. FieldMapMoveOver opens the first
 * fight with playerIndex and starts fight dialogue 1. Skipping hides everything and hands over to
 * CreatRoleSystem.
 */
using UnityEngine;

//开场动画总控：电影 → 野外对话 → 第一场战斗对话 → 创建角色

public class BeginAnimationCon : MonoBehaviour
{
    public static BeginAnimationCon Ins;

    //野外对话（激活后自己开始打字）
    public BeginAnimationDialogue animationDialogue;
    //第一场战斗里玩家的模型序号
    public int playerIndex = 1;
    //跳过或播完时隐藏的开场物体
    public GameObject[] openingObjs;

    void Awake()
    {
        Ins = this;
    }

    public void PlayOpening()
    {
        BeginMovieCtrl.Ins.OverCall.Add(MovieOver);
        BeginMovieCtrl.Ins.ShowPlay();
    }

    void MovieOver()
    {
        // BeginAnimationDialogue.Start calls PlayFieldFont.
        animationDialogue.gameObject.SetActive(true);
    }

    //野外对话结束，进入第一场战斗
    public void FieldMapMoveOver()
    {
        BeginFirstFightCtrl.Ins.Open(playerIndex);
        BeginAnimationDialogue.Ins.BeginFightDialgoue1();
    }

    //跳过或播完开场，开始创建角色
    public void ClickSkipAnimation()
    {
        // Cancels a pending MovieOver invoke on the movie controller by method name, so it does
        // not fire after the skip.
        BeginMovieCtrl.Ins.CancelInvoke("MovieOver");
        //隐藏对话物体，打字协程随之停止
        animationDialogue.gameObject.SetActive(false);
        foreach (GameObject ob in openingObjs)
        {
            ob.SetActive(false);
        }
        CreatRoleSystem.Instance.StartCreatRole();
    }

    /// <summary>
    /// These only forward to CreatRoleSystem, which keeps the values and sends the request.
    /// </summary>
    public void SaveRoleInfo(string name, int sex, int role)
    {
        CreatRoleSystem.Instance.SaveRoleInfo(name, sex, role);
    }

    public void SetNickName()
    {
        CreatRoleSystem.Instance.SetNickName();
    }
}
