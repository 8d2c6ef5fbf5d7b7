/// <summary>
/// 普通单例基类：第一次访问 Ins 时创建。
/// </summary>
public class HxSingleton<T> where T : new()
{
    private static T ins;

    public static T Ins
    {
        get
        {
            // Created on first read of Ins; later reads return that same object.
            if (ins == null)
            {
                ins = new T();
            }
            return ins;
        }
    }
}
