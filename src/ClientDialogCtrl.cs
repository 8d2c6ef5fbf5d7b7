/*
 * Serializable holder for one dialogue line with its NPC id and name.
 */
using System;
using Parse;

#region 客户端对话数据管理

[Serializable]
public class ClientDialogCtrl
{
    public string info;
    public string npcId;
    public string npcName;
}
#endregion
