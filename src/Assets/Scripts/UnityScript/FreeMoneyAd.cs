/*
 * Animates a reward popup in and out and credits money for watched ads. Show starts the popup at
 * zero scale and sets isScaling. Close or either reward method clears that flag, and Update then
 * shrinks the popup, hides it and clears the Manager's onces[5] so it can be offered again.
 */
using UnityEngine;

[System.Serializable]
public class FreeMoneyAd : MonoBehaviour
{
	public GameObject AdGift;
	public bool isScaling;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (isScaling)
			AdGift.transform.localScale = Vector3.Lerp(AdGift.transform.localScale, new Vector2(1, 1), Time.deltaTime);
		else
		{
			AdGift.transform.localScale = Vector3.Lerp(AdGift.transform.localScale, Vector2.zero, Time.deltaTime * 9);
			// Hiding waits until the x scale drops to 0.01, because the Lerp only approaches zero
			// and never lands on it.
			if (!(AdGift.transform.localScale.x > 0.01f))
			{
				GameObject.Find("Player").GetComponent<Manager>().onces[5] = false;
				AdGift.SetActive(false);
			}
		}
	}

	public virtual void Show()
	{
		AdGift.transform.localScale = Vector2.zero;
		AdGift.SetActive(true);
		Debug.Log("ADADAD");
		isScaling = true;
	}

	public virtual void Close()
	{
		isScaling = false;
	}

	public virtual void ShowedAd()
	{
		CyreroPrefs.SetInt("Money", CyreroPrefs.GetInt("Money") + 3000);
		isScaling = false;
	}

	public virtual void ShowedAdSmall()
	{
		CyreroPrefs.SetInt("Money", CyreroPrefs.GetInt("Money") + 800);
		isScaling = false;
	}

	public virtual void ShowAd()
	{
		gameObject.SendMessage("ShowMoneyAd");
	}
}
