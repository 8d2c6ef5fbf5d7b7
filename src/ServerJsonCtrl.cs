using UnityEngine;

/// <summary>
/// Rank相对应的人物数据
/// </summary>
public class RankCtrl
{
    public string playerId;       //对应人
    public string name;           //名字
    public int level;             //等级
    public int maxFloorPoint;     //最大层的点
    public int maxFloor;          //最大层数
    public int day;               //最新的记录日
}

/// <summary>
/// 临时增加属性
/// </summary>
public class AddPropertyCtrl
{ 
    public int artifice;        //手工
    public int strength;        //力量
    public int intelligence;    //智力
    public int energy;          //灵气
}

/// <summary>
/// 界面上的背包中的晶石
/// </summary>
public class ServerCrystalCtrl
{
    public string id;       //晶石的id唯一
    public string jewelId;  //类型
    public int count;       //数量
}

/// <summary>
/// 装备到某个武器形状上的宝石
/// </summary>
public class ServerEquipmentCrystalInfo
{
    /// <summary>
    /// An empty id means nothing is fitted at this index, so check it before looking up the
    /// crystal.
    /// </summary>
    public string id;   //晶石的id（feature的id），可能为空，表示没装备
    public int index;   //装在的位置
}

/// <summary>
/// 服务器合成后返回的东西
/// </summary>
public class ComposeCrystalFeedBack
{
    /// <summary>
    /// Gold and gem are what the merge gives back.
    /// </summary>
    public int gold;    //返还的金币
    public bool success;//成功失败的标记
    public int gem;     //返还的宝石
}

/// <summary>
/// 培养的东西
/// </summary>
public class CultivateCtrl
{
    /// <summary>
    /// Despite its name, count is the experience to add to this feature, not a number of items.
    /// </summary>
    public string id;   //对应的feature的id
    public int count;   //增加的经验
}

/// <summary>
/// 培养返回的东西
/// </summary>
public class ServerCultivateCtrl
{
    /// <summary>
    /// Level and exp are the values after the server has applied the training.
    /// </summary>
    public int level;       //培养计算后
    public int exp;
}

/// <summary>
/// 对话相关
/// </summary>
public class ServerDrama
{
    private void Start()
    {

    }

    private void Update()
    {

    }
}

/// <summary>
/// 用来传给服务器的闲聊控制器
/// </summary>
public class ServerDramaCtrl
{ 
    public string dramaid;  //对应剧本
    /// <summary>
    /// Count is the number of the dialogue line reached in this script, not a total.
    /// </summary>
    public int count;       //对应语句编号
}
