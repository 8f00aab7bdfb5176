/*
 * Charges 10000 money to add 10 to a stored count for the given type.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;


[Serializable]
public class ShopBuy : MonoBehaviour
{
	public ShopBuy()
	{
	}

	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void BuyPickup(int type)
	{
		// The balance must exceed 10000, so exactly 10000 is refused.
		if (CyreroPrefs.GetInt("Money") > 10000)
		{
			CyreroPrefs.SetInt("Money", CyreroPrefs.GetInt("Money") - 10000);
			// The key is "B" followed by type, so type 3 uses "B3".
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("B", type), PlayerPrefs.GetInt(RuntimeServices.op_Addition("B", type)) + 10);
		}
		else
		{
			Debug.Log("NotEnyoughMoney");
		}
	}
}
