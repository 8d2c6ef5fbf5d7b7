/*
 * Plain data record for an item, with text fields, level and count limits, and a fun map from
 * string keys to string arrays.
 */
using System.Collections.Generic;
using UnityEngine;


public class ClientItemCtrl
{
	public string desc;

	public string icon;

	public int level_required_max;

	public int level_required_min;

	public string model;

	public string name;

	public int stack;

	public int maxLevel;

	public int minLevel;

	public int maxNum;

	public Dictionary<string, string[]> fun;
}
