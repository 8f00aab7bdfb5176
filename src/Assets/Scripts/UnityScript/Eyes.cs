/*
 * Shows e for a quarter second after a random wait of 2 to 5 whole seconds, then draws a new wait
 * and repeats.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[Serializable]
public class Eyes : MonoBehaviour{
	public GameObject e;
	public int Timer1 = 0;
	public float Timer2 = 0;
	public float Timer3 = 0;

	public virtual void Start (){
		Timer1 = Random.Range(2, 6);
	}
	
	public virtual void Update (){
		Timer2+=Time.deltaTime;
		if(Timer2>=Timer1){
			e.SetActive(true);
			Timer3+=Time.deltaTime;
			if(Timer3>=0.25f){
				e.SetActive(false);
				Timer1 = Random.Range(2, 6);
				Timer2 = 0;
				Timer3 = 0;
			}
		}
	}
	
}
