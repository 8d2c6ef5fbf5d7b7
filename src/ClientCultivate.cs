/*
 * Keeps one lazily created ClientCultivate behind Ins, built on first access because the
 * constructor is private; its cultivation lookup returns the level as given, and
 * ClientCultivateCtrl holds no state.
 */
using UnityEngine;

/// <summary>
/// 培养
/// </summary>
#region 培养主数据 ===
public class ClientCultivate : ClientDataBase
{
    #region Single实例
    static ClientCultivate instance;
    private ClientCultivate() { }
    public static ClientCultivate Ins 
    {
        get
        {
            // Only the first read of Ins creates the object, and later reads return that same
            // instance.
            if (instance == null)
                instance = new ClientCultivate ();
            return instance; 
        }
    }
 
    #endregion
    /// <summary>
    /// 返回当前等级培养属性
    /// </summary>
    public int GetCultivateVal(int level)
    {
         // The result equals the input, so level 5 yields 5.
         return level;
    }
}
#endregion

#region 培养控制类===
public class ClientCultivateCtrl
{
    public ClientCultivateCtrl()
    {
        
    }
}
#endregion
