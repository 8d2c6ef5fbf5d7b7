/// <summary>
/// 创建角色各步的对白编号：名字即对白表（dialog_md5）里的 id。
/// </summary>
public enum DialogueType
{
    CreatRole_Step1,
    CreatRole_Step2,
    CreatRole_Step3,
    CreatRole_Step5
}
