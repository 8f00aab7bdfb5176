/*
 * Rewards the player when the helper object reaches its target spot. Manager slides this object to
 * HelperPos once its Count reaches 2. Update then calls On, which adds money, removes every
 * Object-tagged item and resets Count so the object moves back. OnlyRemove and DestroyOnlyFloating
 * clear items without a reward, and ResetMoney restores the starting reward.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine.UI;

[System.Serializable]
public class Helper : MonoBehaviour
{
	public Manager PlayerManager;
	public Player PlayerScript;
	public GameObject[] Objects;
	public float MoneyToAdd = 5;
	public GameObject Bag;
	public int OnCount = 1;
	public Text AddText;
	public bool isOn;
	public float tmr;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Vector3 == allows a tiny tolerance, so the shrinking Lerp in Manager does reach this
		// state; resetting Count in On lets Manager pull the object away again.
		if (transform.position == (Vector3)PlayerManager.HelperPos)
		{
			On();
			Bag.SendMessage("MoveBag");
		}
		if (isOn)
		{
			tmr += Time.deltaTime;
			// The +amount text fades in for one second after each reward, then fades out.
			AddText.color = Color.Lerp(AddText.color, new Color(1, 0.8f, 0.2f, 2), Time.deltaTime * 3);
			if (!(tmr < 1))
			{
				isOn = false;
				tmr = 0;
			}
		}
		else
			AddText.color = Color.Lerp(AddText.color, new Color(1, 0.8f, 0.2f, 0), Time.deltaTime * 3);
	}

	public virtual void On()
	{
		isOn = true;
		AddText.text = RuntimeServices.op_Addition("+", MoneyToAdd.ToString());
		OnCount++;
		PlayerManager.Count = 0;
		PlayerScript.isClicking = true;
		Objects = GameObject.FindGameObjectsWithTag("Object");
		// The reward grows by 10 per call, so MoneyToAdd goes 5, 15, 25, and ResetMoney returns it
		// to 5. The float sum is truncated to an int when saved.
		MoneyToAdd += 10;
		CyreroPrefs.SetInt("Money", (int)(CyreroPrefs.GetInt("Money") + MoneyToAdd));
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(Objects); i++)
		{
			// Every Object-tagged item needs an ObjectScript component, which receives ActionRem.
			Objects[i].GetComponent("ObjectScript").SendMessage("ActionRem");
		}
		// Objects is only scratch storage and is cleared after each use.
		Objects = null;
	}

	public virtual void OnlyRemove()
	{
		PlayerManager.Count = 0;
		PlayerScript.isClicking = true;
		Objects = GameObject.FindGameObjectsWithTag("Object");
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(Objects); i++)
		{
			Objects[i].GetComponent("ObjectScript").SendMessage("ActionRem");
		}
		Objects = null;
	}

	public virtual void DestroyOnlyFloating()
	{
		Objects = GameObject.FindGameObjectsWithTag("ToExplode");
		Objects = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), Objects, GameObject.FindGameObjectsWithTag("Bomb"));
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(Objects); i++)
		{
			Destroy(Objects[i]);
		}
		Objects = null;
	}

	public virtual void ResetMoney()
	{
		MoneyToAdd = 5;
	}
}
