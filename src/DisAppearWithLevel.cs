/*
 * Hides its GameObject once level 15 is done: on Start it checks for a GameLevelUp entry with
 * level 15 and haveGot set, and afterwards the ServerLevelUp price callback hides it when it
 * reports level 15.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisAppearWithLevel : MonoBehaviour
{
    private void Start()
    {
		foreach (GameLevelUpCtrl current in GameLevelUp.Instance.datas)
		{
			if (current.level == 15 && current.haveGot)
			{
				gameObject.SetActive(false);
			}
		}
		ServerLevelUp.Instance.serverGetLevelUpPricesOKCallBack += this.LevelUpCallBack;
    }

    /// <summary>
    /// Unsubscribing here keeps the singleton's event from calling into a destroyed component.
    /// </summary>
    private void OnDestroy()
    {
		ServerLevelUp.Instance.serverGetLevelUpPricesOKCallBack -= this.LevelUpCallBack;
    }

    private void LevelUpCallBack(int level, List<GameDropCtrl> ctrls)
    {
		if (level == 15)
		{
			gameObject.SetActive(false);
		}
    }
}
