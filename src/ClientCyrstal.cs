/*
 * Holds inlay, synthesis and blessing stone data as plain public fields, and none of the three
 * classes has methods or checks on its values.
 */
using UnityEngine;

#region 客户端镶嵌控制主类===

public class ClientCrystalCtrl
{
    public string icon;
    public int level;
    public int mountGem;
    public string name;
    public int removeGem;
    public int type;
    public int value;
}
#endregion

#region  合成控制类===

public class SynthesisCtrl
{
    public int count;
    public int gold;
    public int rate;
    public int reserveGem;
    public string targetId;
}
#endregion

#region 祝福石控制类
//祝福石
public class BlessStoneCtrl
{
    public int blessRate;
    public int maxCount;
}
#endregion
