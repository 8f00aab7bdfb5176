/*
 * On first launch, while FirstTime is 0, stops the Generator, shows both fade panels, grants one
 * of each boost, hides the boost panel, sets FirstTime to 1 and removes itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class FirstTimeTut : MonoBehaviour{
	public GameObject Generator;
	public GameObject FadeLeft;
	public GameObject FadeRight;
	public BoostSelect BoostScript;

	public virtual void Start (){
		if(PlayerPrefs.GetInt("FirstTime")==0){
			Generator.SetActive(false);
			FadeLeft.SetActive(true);
			FadeRight.SetActive(true);

			PlayerPrefs.SetInt("B1", 1);
			PlayerPrefs.SetInt("B2", 1);
			PlayerPrefs.SetInt("B3", 1);
			PlayerPrefs.SetInt("B4", 1);
			
			EndTime();
		}
	}
	
	public virtual void Update (){
	}

	public virtual void EndTime (){
		BoostScript.SendMessage("DontShowFirst");
		// ActualDate.Start also tests FirstTime, so its first-run setup depends on its Start
		// running before this.
		PlayerPrefs.SetInt("FirstTime", 1);
		Destroy(this);
	}
	
}
