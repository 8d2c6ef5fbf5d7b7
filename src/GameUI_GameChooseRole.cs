/*
 * Thin forwarder: both methods pass straight to CreatRoleSystem.Instance, and Ins points at the
 * last instance to run Awake.
 */
using UnityEngine;

/// <summary>
/// 选角界面（标题场景以外）：保存角色信息和起名都交给 CreatRoleSystem。
/// </summary>
public class GameUI_GameChooseRole : GameUI
{
    public static GameUI_GameChooseRole Ins;

    void Awake()
    {
        Ins = this;
    }

    public void SaveRoleInfo(string name, int sex, int role)
    {
        CreatRoleSystem.Instance.SaveRoleInfo(name, sex, role);
    }

    public void SetNickName()
    {
        CreatRoleSystem.Instance.SetNickName();
    }
}
