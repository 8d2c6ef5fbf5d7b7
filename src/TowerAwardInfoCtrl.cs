/*
 * Tower reward info held as separate lists of names, counts and icon textures.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 爬塔 奖励信息
/// </summary>
public class TowerAwardInfoCtrl
{

    public List<string> names;
   
    public List<int> counts;

    public List<Texture> iconTexs;
}
