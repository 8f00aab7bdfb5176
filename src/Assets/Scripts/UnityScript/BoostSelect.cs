/*
 * Manages a panel for four boosts whose counts live in PlayerPrefs keys B1 to B4 and are copied
 * into the BoostCounter texts every frame. ClickableFind decides whether the panel shows and
 * disables buttons whose count is zero. ClickBoost spends one boost and forwards a message to
 * PowerupsManager. OpenPopups and ClosePopups slide the panel in or out while pausing or resuming
 * the Player script and the Generator, and DontShowFirst and ShowFirst suppress and later restore
 * the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class BoostSelect : MonoBehaviour{
	public GameObject BoostObject;
	public Text[] BoostCounter;
	public Button[] BoostButton;
	public PowerupsManager PMS;
	public GameObject Generator;
	public Player PlayerScript;
	public int NothingCount = 0;
	public int NothingEnd = 0;
	public bool isClosing = false;
	public bool isOpening = false;
	public GameObject BoostFade;
	public bool DontShow = false;

	public virtual void Start (){
		BoostCounter[0].text = PlayerPrefs.GetInt("B1").ToString();
		BoostCounter[1].text = PlayerPrefs.GetInt("B2").ToString();
		BoostCounter[2].text = PlayerPrefs.GetInt("B3").ToString();
		BoostCounter[3].text = PlayerPrefs.GetInt("B4").ToString();
		ClickableFind();
	}
	
	public virtual void Update (){
		BoostCounter[0].text = PlayerPrefs.GetInt("B1").ToString();
		BoostCounter[1].text = PlayerPrefs.GetInt("B2").ToString();
		BoostCounter[2].text = PlayerPrefs.GetInt("B3").ToString();
		BoostCounter[3].text = PlayerPrefs.GetInt("B4").ToString();
		// Closing wins over opening; both ease toward fixed heights, y -15 when hidden and y -9.1
		// when shown.
		if(isClosing){
			isOpening=false;
			BoostObject.transform.position = Vector2.Lerp(BoostObject.transform.position, new Vector2(0,-15f), Time.deltaTime*2.5f);
		}
		if(isOpening){
			BoostObject.transform.position = Vector2.Lerp(BoostObject.transform.position, new Vector2(0,-9.1f), Time.deltaTime*2.5f);
		}
	}

	/// <summary>
	/// The arrays need four entries: the panel is shown on the fourth pass when Time.timeScale is
	/// 1, then hidden again if all four counts are zero. Example: counts 0,2,0,0 show the panel
	/// with three buttons disabled, while 0,0,0,0 show it and hide it in the same call.
	/// </summary>
	public virtual void ClickableFind (){
		if(DontShow==false){
			BoostCounter[0].text = PlayerPrefs.GetInt("B1").ToString();
			BoostCounter[1].text = PlayerPrefs.GetInt("B2").ToString();
			BoostCounter[2].text = PlayerPrefs.GetInt("B3").ToString();
			BoostCounter[3].text = PlayerPrefs.GetInt("B4").ToString();
			NothingCount = 0;
			NothingEnd = 0;
			for(var a = 0; a < BoostCounter.Length; a++){ 
				NothingEnd+=1;
				if(NothingCount<4&&Time.timeScale==1){
					if(NothingEnd==4&&DontShow==false){
						BoostFade.SetActive(true);
						BoostObject.SetActive(true);
						PlayerScript.enabled=false;
						Generator.SetActive(false);
					}
				}
				// The text parsed here was just written from PlayerPrefs; buttons disabled here
				// are only re-enabled by ShowFirst.
				if(int.Parse(BoostCounter[a].text) <= 0){
					BoostButton[a].interactable=false;
					NothingCount+=1;
					if(NothingCount>=4&&DontShow==false){
						BoostFade.SetActive(false);
						BoostObject.SetActive(false);
						PlayerScript.enabled=true;
						Generator.SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Values 0 to 3 map to B1 to B4 and to the MagicFloor, AddMoney, SloMo and Score2x messages;
	/// other values do nothing. ClickableFind then reapplies the show and hide rule with the new
	/// counts.
	/// </summary>
	public virtual void ClickBoost (int value){
		if(value==0){
			PlayerPrefs.SetInt("B1", PlayerPrefs.GetInt("B1")-1);
			ClosePopups();
			PMS.SendMessage("MagicFloor");
			ClickableFind();
		}
		if(value==1){
			PlayerPrefs.SetInt("B2", PlayerPrefs.GetInt("B2")-1);
			ClosePopups();
			PMS.SendMessage("AddMoney");
			ClickableFind();
		}
		if(value==2){
			PlayerPrefs.SetInt("B3", PlayerPrefs.GetInt("B3")-1);
			ClosePopups();
			PMS.SendMessage("SloMo");
			ClickableFind();
		}
		if(value==3){
			PlayerPrefs.SetInt("B4", PlayerPrefs.GetInt("B4")-1);
			ClosePopups();
			PMS.SendMessage("Score2x");
			ClickableFind();
		}
	}

	public virtual void ClosePopups (){
		isClosing = true;
		BoostFade.SendMessage("FadeOutFunction");
		PlayerScript.enabled=true;
		Generator.SetActive(true);
	}

	public virtual void OpenPopups (){
		DontShow = false;
		isClosing = false;
		// NothingCount comes from the last ClickableFind, so the panel opens only if some boost
		// remained then. Fade stays disabled while the half-transparent color is set.
		if(NothingCount<4){
			isOpening = true;
			BoostFade.GetComponent<Fade>().enabled = false;
			BoostFade.GetComponent<Image>().enabled=true;
			BoostFade.GetComponent<Image>().color = new Color(0,0,0, 0.5f);
			BoostFade.GetComponent<Fade>().enabled = true;
			PlayerScript.enabled=false;
			Generator.SetActive(false);
		}
	}
	public virtual void DontShowFirst (){
		DontShow = true;
	}
	public virtual void ShowFirst (){
		if(DontShow){
			DontShow = false;
			
			BoostCounter[0].text = PlayerPrefs.GetInt("B1").ToString();
			BoostCounter[1].text = PlayerPrefs.GetInt("B2").ToString();
			BoostCounter[2].text = PlayerPrefs.GetInt("B3").ToString();
			BoostCounter[3].text = PlayerPrefs.GetInt("B4").ToString();
			
			BoostButton[0].interactable = true;
			BoostButton[1].interactable = true;
			BoostButton[2].interactable = true;
			BoostButton[3].interactable = true;
			ClickableFind();
		}
	}
	
}
