/*
 * Holder for a VIP drop view: icon texture, quality sprite, name and count.
 */
using UnityEngine;

/// <summary>
/// vip掉落图标控制
/// </summary>
public class VipDropViewCtrl
{
    public Texture icon;
    public UISprite quality;
    public string name;
    public int count;
}
