/*
 * Holds evolution cost fields and picks one id from the comma-separated lastId string.
 */
using System;
using UnityEngine;


public class ClientEvolutionCtrl
{
	public int evoNum;

	public int gold;

	public string itemId;

	public int itemNum;

	public string lastId;

	public int cardLevel;

	public string[] nextIds
	{
		get
		{
			return this.lastId.Split(',');
		}
	}

	public string RandowId
	{
		get
		{
			// The integer overload of Range excludes its upper bound, so the index stays inside
			// the split array.
			int index = UnityEngine.Random.Range(0, this.nextIds.Length);
			return this.nextIds[index];
		}
	}
}
