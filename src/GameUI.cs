/*
 * Base for panels. OpenUI and CloseUI only toggle the object and ignore the type argument, while
 * Init, InitCallBack and UnitCallBack are empty hooks for subclasses. OnDestroy calls
 * UnitCallBack, so subscriptions end with the object.
 */
using UnityEngine;

/// <summary>
/// 界面基类：打开、关闭、注册和注销回调，弹出动画。
/// </summary>
public class GameUI : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void OpenUI(GameUIType type)
    {
        gameObject.SetActive(true);
    }

    public virtual void CloseUI(GameUIType type)
    {
        gameObject.SetActive(false);
    }

    public virtual void InitCallBack()
    {
    }

    public virtual void UnitCallBack()
    {
    }

    /// <summary>
    /// 界面销毁时注销回调，关掉的界面不再收到通知。
    /// </summary>
    void OnDestroy()
    {
        UnitCallBack();
    }

    /// <summary>
    /// 界面弹出：有 TweenScale 时从小放大。
    /// </summary>
    public void PlayerUIAnimation()
    {
        TweenScale ts = GetComponent<TweenScale>();
        if (ts != null)
        {
            // Reset before Play rewinds the tween, so each call replays the full scale-up instead
            // of resuming it.
            ts.Reset();
            ts.Play(true);
        }
    }
}
