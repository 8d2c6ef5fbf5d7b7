/*
 * Each loader prefixes a Resources subfolder, so LoadSkill(x) loads Skill/x. A missing asset, or
 * one that is not a Texture, gives null.
 */
using UnityEngine;

/// <summary>
/// 图片资源读取：各类图标都在 Resources 下按类型分目录。
/// </summary>
public class HxIO
{
    public Texture LoadPetIcon(string name) { return Load("PetIcon/" + name); }
    public Texture LoadEquip(string name) { return Load("Equip/" + name); }
    public Texture LoadItem(string name) { return Load("Item/" + name); }
    public Texture LoadSkill(string name) { return Load("Skill/" + name); }
    public Texture LoadStone(string name) { return Load("Stone/" + name); }
    public Texture LoadPhoto(string name) { return Load("Photo/" + name); }

    private Texture Load(string path)
    {
        return Resources.Load(path, typeof(Texture)) as Texture;
    }
}
