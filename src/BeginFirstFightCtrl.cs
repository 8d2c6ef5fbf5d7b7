/*
 * Stages the 3D side of the first fight scene: it places the chosen player model, cuts the camera
 * between two anchor transforms, shows the NPCs after a smoke effect, and turns the player round.
 * CameraMoveNear and CameraMoveFar each open, 0.5 s later, the second and the third
 * BeginAnimationDialogue scene, so the camera cut always comes before those dialogues.
 */
using UnityEngine;

//战斗的第一场动画，包括NPC报信小黑、领队骆驼

public class BeginFirstFightCtrl : MonoBehaviour
{
    public static BeginFirstFightCtrl Ins;

    public GameObject root;
    //领队等NPC的根目录
    public GameObject npcRoot;
    //NPC报信喵喵的烟雾
    public GameObject npcComeOnStageRoot;
    public GameObject playerRoot;

    public TweenRotation tr_Player;

    //相机，切换近景和外景机位
    public Camera Camera_3D;
    //玩家机位
    public Transform near_Obj;
    //NPC机位
    public Transform far_Obj;

    private GameObject ob_player;

    void Awake()
    {
        Ins = this;
    }
    /// <summary>
    /// Starts on the far anchor with FOV 60, then reparents the player model under playerRoot with
    /// its local transform reset so it sits exactly on that root.
    /// </summary>
    public void Open(int playerIndex)
    {
        root.SetActive(true);

        Camera_3D.fieldOfView = 60f;
        Camera_3D.transform.position = far_Obj.position;
        Camera_3D.transform.localRotation = far_Obj.localRotation;

        GameObject player = LoadPlayerModeCtrl.Instance.GetPlayer(playerIndex);
        player.transform.parent = playerRoot.transform;
        player.transform.localPosition = Vector3.zero;
        player.transform.localRotation = Quaternion.identity;
        player.transform.localScale = Vector3.one;
        // Copies playerRoot's layer to every child, so the whole model renders on one layer.
        foreach (Transform child in player.GetComponentsInChildren<Transform>())
        {
            child.gameObject.layer = playerRoot.layer;
        }

        // Blends into Idle_1 over 0.2 s before the model is shown.
        player.GetComponent<Animation>().CrossFade("Idle_1", 0.2f);
        player.SetActive(true);
        ob_player = player;

    }
    //骆驼显示出来
    public void PlaySomkeComOnStage()
    {
        npcComeOnStageRoot.SetActive(true);
        // The NPC root appears 0.1 s after the smoke effect.
        Invoke("PlayNpcComOnStage", 0.1f);
    }

    void PlayNpcComOnStage()
    {
        npcRoot.SetActive(true);
    }

    //玩家需要转过来
    public void PlayerRotate()
    {
        // Tweens from the current rotation to zero, so the player turns from whatever way they
        // face.
        tr_Player.from = tr_Player.transform.localRotation.eulerAngles;
        tr_Player.to = Vector3.zero;
        tr_Player.Play(true);
    }

    public void CameraMoveNear()
    {
        // The near shot uses FOV 80; the far shot and Open use 60.
        Camera_3D.fieldOfView = 80f;
        Camera_3D.transform.position = near_Obj.position;
        Camera_3D.transform.localRotation = near_Obj.localRotation;

        Invoke("PlayerDialgoue2", 0.5f);
    }

    void PlayerDialgoue2()
    {
        BeginAnimationDialogue.Ins.BeginFightDialgoue2();
    }

    public void CameraMoveFar()
    {
        Camera_3D.fieldOfView = 60f;
        Camera_3D.transform.position = far_Obj.position;
        Camera_3D.transform.localRotation = far_Obj.localRotation;

        Invoke("PlayerDialgoue3", 0.5f);
    }

    void PlayerDialgoue3()
    {
        BeginAnimationDialogue.Ins.BeginFightDialgoue3();
    }
}
