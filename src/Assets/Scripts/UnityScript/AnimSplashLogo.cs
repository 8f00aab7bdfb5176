/*
 * Plays a timed splash: from 1 s until TimeToFade the logo zooms in and turns opaque, then it
 * fades out while FadeNew is told to fade out, and from 6 s "Run" is sent to this object every
 * frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class AnimSplashLogo : MonoBehaviour{
	public GameObject FadeNew;
	public int TimeToFade = 5;
	public float TMR = 0f;
	public GameObject Logo;

	public virtual void Start (){
		// With a negative alpha the logo stays transparent until the lerp lifts alpha above zero.
		Logo.GetComponent<Image>().color = new Color(0, 0, 0, -5);
		Logo.transform.localScale = new Vector2(10, 10);
	}
	
	public virtual void Update (){
		if(TMR>=1&&TMR<TimeToFade){
			Logo.GetComponent<Image>().color = Color.Lerp(Logo.GetComponent<Image>().color, new Color(1, 1, 1, 1), Time.deltaTime*5);
			Logo.transform.localScale = Vector2.Lerp(Logo.transform.localScale, new Vector2(0.5f, 0.5f), Time.deltaTime*5);
		}
		TMR += Time.deltaTime;
		if(TMR>=TimeToFade){
			Logo.GetComponent<Image>().color = Color.Lerp(Logo.GetComponent<Image>().color, new Color(0, 0, 0, 0), Time.deltaTime*5);
			FadeNew.SendMessage("FadeOutFunction");
		}
		if(TMR>=6){
			SendMessage("Run");
		}
	}
	
}
