/*
 * Holder for one displayable drop: icon and quality textures, name, count, DropType and
 * description text.
 */
using UnityEngine;

/// <summary>
/// 传染掉落数据
/// </summary>
#region 传染掉落数据===
public class InfecDropCtrl
{
    public Texture icon;
    public Texture qualityIcon;
    public string name;
    public int count;
    public DropType type;
    public string Describe;
}
#endregion
