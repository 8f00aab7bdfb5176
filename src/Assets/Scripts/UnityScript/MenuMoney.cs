/*
 * Shows the saved money total, reading it again from CyreroPrefs every frame so changes made
 * elsewhere appear at once.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MenuMoney : MonoBehaviour
{
	public int Money;
	public Text MoneyText;

	public virtual void Start()
	{
		Money = CyreroPrefs.GetInt("Money");
	}

	public virtual void Update()
	{
		Money = CyreroPrefs.GetInt("Money");
		MoneyText.text = Money.ToString();
	}
}
