using UnityEngine;

/// <summary>
/// 创建角色的一步：CreatRoleSystem 进入时调 DoBeforeEntering，每帧调 Act，isOver 后调 DoBeforeLeaving 再进下一步。
/// </summary>
public class CreatRoleStepBase : MonoBehaviour
{
    public bool isOver;
    // 本步对白的编号
    public DialogueType Dtype;

    public virtual void DoBeforeEntering()
    {
        isOver = false;
    }

    public virtual void DoBeforeLeaving()
    {
        // 本步等着的对白不再开始
        StopAllCoroutines();
    }

    public virtual void Act()
    {
        // 各步每帧要做的事由子类写
    }

    // 对白说完：默认本步结束
    public virtual void OverDialogue()
    {
        isOver = true;
    }
}
