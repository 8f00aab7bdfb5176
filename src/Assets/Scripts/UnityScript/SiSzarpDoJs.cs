/*
 * Handles store results: marks a skin unlocked and saves that, records ad removal, or adds a gold
 * pack to saved money.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class SiSzarpDoJs : MonoBehaviour
{
	public Skin[] skins;

	public virtual void unlocked(int num)
	{
		CyreroPrefs.SetInt(RuntimeServices.op_Addition("unlocked", num.ToString()), 1);
		// Skin numbers are offset by two, so num 2 updates skins[0] and num 3 updates skins[1].
		skins[num - 2].unlocked = 1;
	}

	public virtual void removeads()
	{
		PlayerPrefs.SetInt("RemovedAds", 1);
	}

	public virtual void gold(int num)
	{
		int amount = 0;
		// Levels 1–3 add 20000, 45000 or 100000; any other level logs a message and adds 0.
		switch (num)
		{
			case 1:
				amount = 20000;
				break;
			case 2:
				amount = 45000;
				break;
			case 3:
				amount = 100000;
				break;
			default:
				print("Incorrect gold level.");
				break;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("MONEY TO ADD ", amount), "BY NUM "), num));
		CyreroPrefs.SetInt("Money", CyreroPrefs.GetInt("Money") + amount);
	}
}
