/*
 * Fades the attached Image toward StartColor or to transparent black; the FadeInFunction and
 * FadeOutFunction messages start each fade.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class Fade : MonoBehaviour{
	public bool FadeOut = false;
	public bool FadeIn = false;
	public float Speed = 10f;
	public Color StartColor;
	public bool[] Onces;
	Color NoneColor = new Color(0, 0, 0, 0);

	public virtual void Start (){
	}
	
	public virtual void Update (){
		if(FadeIn){
			FadeOut=false;
			// Onces needs one entry and is never reset here, so only the first fade-in starts from
			// transparent black.
			if(Onces[0]==false){
				GetComponent<Image>().enabled=true;
				GetComponent<Image>().color = new Color(0,0,0, 0);
				Onces[0]=true;
			}
			GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, StartColor, Time.deltaTime*Speed);
			if(GetComponent<Image>().color==StartColor){
				FadeIn=false;
			}
		}
		// If both flags are set in one frame, fade-in wins because its branch clears FadeOut
		// first. A finished fade-out disables the Image.
		if(FadeOut){
			GetComponent<Image>().enabled=true;
			FadeIn=false;
			GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, NoneColor, Time.deltaTime*Speed);
			if(GetComponent<Image>().color==NoneColor){
				GetComponent<Image>().enabled=false;
				FadeOut=false;
			}
		}
	}
	public virtual void UnFade (){
	}
	public virtual void FadeOutFunction (){
		FadeOut=true;
	}
	public virtual void FadeInFunction (){
		FadeIn=true;
	}
	
}
