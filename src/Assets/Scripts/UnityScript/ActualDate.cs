/*
 * Tracks a streak of consecutive calendar days and pays a daily gift that doubles each day, up to
 * a cap. Start loads the last visit and the day counter from PlayerPrefs, and seeds them first on
 * a first run. Update compares them with the clock every frame, advances or resets the streak,
 * refreshes the texts and drives the gift animations. Present opens the gift and PresentAddMoney
 * pays it out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class ActualDate : MonoBehaviour{
	public float hour;
	public float day;
	public float month;
	public float lasthour;
	public float lastday;
	public float lastmonth;
	public int daycounter = 1;
	public Text ActualGiftText;
	public Text NextGiftText;
	public GameObject GiftObject;
	public bool PresentLaunch;
	public bool[] bools;
	public bool animGift;
	public GameObject GiftButton;
	public GameObject GiftAnimer;
	public GameObject ToInstaGift;
	public GameObject Explo;
	public GameObject GiftFade;

	public virtual void Start (){
		if(daycounter>64)daycounter = 64;
		// A first run stores yesterday as the last day, so the first Update continues the streak:
		// on the 5th, lastday is 4 and the counter goes from 1 to 2.
		if(PlayerPrefs.GetInt("FirstTime")==0){
			// Hour and minute share one float, so 14:30 is stored as 14.3.
			lasthour = System.DateTime.Now.Hour+System.DateTime.Now.Minute*0.01f;
			lastday = ((System.DateTime.Now.Day)-1);
			lastmonth = System.DateTime.Now.Month;

			PlayerPrefs.SetFloat("lasthour", lasthour);
			PlayerPrefs.SetFloat("lastday", lastday);
			PlayerPrefs.SetFloat("lastmonth", lastmonth);

			daycounter = 1;
			PlayerPrefs.SetInt("daycounter", 1);
		}
		lasthour = PlayerPrefs.GetFloat("lasthour");
		lastmonth = PlayerPrefs.GetFloat("lastmonth");
		lastday = PlayerPrefs.GetFloat("lastday");
		daycounter = PlayerPrefs.GetInt("daycounter");
	}

	public virtual void Update (){
		hour = System.DateTime.Now.Hour+System.DateTime.Now.Minute*0.01f;
		day = System.DateTime.Now.Day;
		month = System.DateTime.Now.Month;

		// The next day in the same month doubles the counter.
		if(lastday+1==day&&month==lastmonth){
			lastday = day;
			PlayerPrefs.SetFloat("lastday", day);

			lasthour = hour;
			PlayerPrefs.SetFloat("lasthour", hour);

			daycounter*=2;
			PlayerPrefs.SetInt("daycounter", daycounter);
			PlayerPrefs.Save();
			Present();
		}

		// Month rollover: today is the 1st and the stored day and month are yesterday's, so the
		// streak continues.
		if(month!=lastmonth&&day==1&&lastday==System.DateTime.Now.AddDays(-1).Day&&lastmonth==System.DateTime.Now.AddDays(-1).Month){
			lastday = day;
			PlayerPrefs.SetFloat("lastday", day);

			lasthour = hour;
			PlayerPrefs.SetFloat("lasthour", hour);

			lastmonth = month;
			PlayerPrefs.SetFloat("lastmonth", month);
			
			daycounter*=2;
			PlayerPrefs.SetInt("daycounter", daycounter);
			PlayerPrefs.Save();
			Present();
		}
		
		// Any other change, such as a skipped day, resets the counter to 1. The branches above
		// already synced lastday and lastmonth, so this branch doesn't fire after them.
		if(month!=lastmonth||day!=lastday){
			lastday = day;
			PlayerPrefs.SetFloat("lastday", day);

			lasthour = hour;
			PlayerPrefs.SetFloat("lasthour", hour);

			lastmonth = month;
			PlayerPrefs.SetFloat("lastmonth", month);

			daycounter = 1;
			PlayerPrefs.SetInt("daycounter", daycounter);
			PlayerPrefs.Save();
			Present();
		}

		// The gift is 50 per counter unit: a counter of 4 shows 200$ now and 400$ tomorrow, and
		// from 64 the counter is clamped and pays 3200$.
		if(daycounter<64){
			NextGiftText.text="TOMORROW: "+(daycounter*2*50)+"$";
			ActualGiftText.text=(daycounter*50)+"$";
		}else{
			daycounter = 64;
			PlayerPrefs.SetInt("daycounter", 64);
			ActualGiftText.text=(3200)+"$";
			NextGiftText.text="MAXIMUM: "+(3200)+"$";
		}

		// bools needs three entries, each a run-once flag: [0] resets the gift scale, [1] spawns
		// Explo and [2] starts the fade-in.
		if(PresentLaunch){
			if(bools[0]==false){
				GiftObject.transform.localScale=Vector2.zero;
				bools[0]=true;
			}
			GiftObject.SetActive(true);
			if(animGift==false){
				GiftObject.transform.localScale = Vector3.Lerp(GiftObject.transform.localScale, new Vector2(3f,3.1f), Time.deltaTime*6);
			}
		}
		if(animGift==true){
			GiftButton.transform.localScale+=(Vector3)(new Vector2(1f,1f)*Time.deltaTime*5);
			GiftButton.GetComponent<Image>().color = Color.Lerp(GiftButton.GetComponent<Image>().color, new Color(1f, 1f, 1f, 0f), Time.deltaTime*9);
			GiftAnimer.GetComponent<Image>().color = Color.Lerp(GiftAnimer.GetComponent<Image>().color, new Color(1f, 1f, 1f, 0f), Time.deltaTime*9);

			ToInstaGift.SetActive(true);
			if(bools[1]==false){
				Instantiate(Explo,ToInstaGift.transform.position, Quaternion.identity);
				bools[1]=true;
			}
			ToInstaGift.transform.localScale = Vector2.Lerp(ToInstaGift.transform.localScale, new Vector2(12f,12f), Time.deltaTime*5);
			// Once the button has grown to scale 7, the gift shrinks away and GiftFade fades out.
			if(GiftButton.transform.localScale.x>=7){
				GiftObject.transform.localScale = Vector3.Lerp(GiftObject.transform.localScale, Vector2.zero, Time.deltaTime*6);
				GiftFade.SendMessage("FadeOutFunction");
			}
		}
	}

	public virtual void Present (){
		if(bools[2]==false){
			GiftFade.SendMessage("FadeInFunction");
			bools[2]=true;
		}
		PresentLaunch=true;
	}

	public virtual void PresentAddMoney (){
		// Pays only while the gift is open, so each opening credits once, using the counter at
		// click time.
		if(PresentLaunch){
			animGift=true;
			CyreroPrefs.SetInt("Money", CyreroPrefs.GetInt("Money")+daycounter*50);
			PresentLaunch=false;
		}
	}
	
}
