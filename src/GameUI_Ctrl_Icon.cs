using UnityEngine;

/// <summary>
/// 掉落图标：记下它代表的物品 id 和种类。
/// </summary>
public class GameUI_Ctrl_Icon : MonoBehaviour
{
    public string id;
    public DropType type;

    public void Init(string _id, DropType _type)
    {
        id = _id;
        type = _type;
    }
}
