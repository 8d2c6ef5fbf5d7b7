/// <summary>
/// 简单事件：Add 加入处理，Go 依次执行。
/// </summary>
public class Evn
{
    private event System.Action handlers;

    public void Add(System.Action handler)
    {
        handlers += handler;
    }

    public void Go()
    {
        // With no Add the event is null, so Go does nothing. Handlers run in the order they were
        // added.
        if (handlers != null)
        {
            handlers();
        }
    }
}
