/*
 * Formats countdown seconds and turns a list of drops into one label line. ShowDrops reuses or
 * creates a child named Drops under the given parent. It maps each drop to a display name through
 * GetDropName's table lookups and writes the joined result.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用小工具：时间格式、显示获得的掉落。
/// </summary>
public class GameTools
{
    /// <summary>
    /// 秒数显示为 时:分:秒，如 3725 → 01:02:05。
    /// </summary>
    public static string FormatTime(int seconds)
    {
        // Hours are not wrapped, so 90000 gives 25:00:00. Negative input yields signed parts, for
        // example -5 gives 00:00:-05.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// 在 parent 下的 "Drops" 标签里列出获得的物品（名字 x 数量）。
    /// </summary>
    public static void ShowDrops(List<GameDropCtrl> drops, Transform parent)
    {
        Transform t = parent.Find("Drops");
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        // A child that exists but has no UILabel also falls through here, so a second object named
        // Drops is added under the parent.
        if (label == null)
        {
            GameObject obj = new GameObject("Drops");
            obj.transform.parent = parent;
            label = obj.AddComponent<UILabel>();
        }
        List<string> names = new List<string>();
        foreach (GameDropCtrl drop in drops)
        {
            names.Add(GetDropName(drop.dropId, (DropType)drop.dropType) + " x" + drop.number);
        }
        // An empty drops list leaves the label text empty but still makes the label visible.
        label.text = string.Join(", ", names.ToArray());
        label.gameObject.SetActive(true);
    }

    public static string GetDropName(string id, DropType type)
    {
        switch (type)
        {
        case DropType.CARD:
        case DropType.CardChip:
            return ClientCardData.Instance.GetClientCardCtrl(id).name;
        case DropType.EQUIP:
        case DropType.EquipmentChip:
            return ClientEquipment.Instance.GetEquipCtrl(id).name;
        case DropType.ITEM:
            return ClientItemData.Instance.GetClientItemCtrl(id).name;
        default:
            // Drop types without a client table come back as the raw id.
            return id;
        }
    }
}
