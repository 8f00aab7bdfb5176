/*
 * Drives a falling bomb that looks up the Manager on the "Player" object: hitting an Object or
 * Anvil explodes it and ends the game, while hitting a Floor or MagicFloor only explodes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class Bomb : MonoBehaviour{
	public Manager PlayerList;
	public GameObject ExplosionEffect;
	public Rigidbody2D rb;

	public virtual void Start (){
		PlayerList = (Manager)GameObject.Find("Player").GetComponent("Manager");
		rb = GetComponent<Rigidbody2D>();
	}
	
	public virtual void Update (){
		// At height 17.2 and above, physics stops moving the body.
		if(transform.position.y>=17.2f)rb.isKinematic=true;
		if(PlayerList.Last!=null){
			// Moves the bomb to layer 8 once Manager.Last is above it.
			if(PlayerList.Last.transform.position.y>transform.position.y)gameObject.layer=8;
		}	
	}

	public virtual void OnCollisionEnter2D (Collision2D col){
		if(col.gameObject.tag=="Object"||col.gameObject.tag=="Anvil"){
			Instantiate(ExplosionEffect, transform.position, Quaternion.identity);
			PlayerList.SendMessage("PublicPlay", 3);
			PlayerList.GameOver();
			Destroy(gameObject);
		}
		if(col.gameObject.tag=="Floor"||col.gameObject.tag=="MagicFloor"){
			Instantiate(ExplosionEffect, transform.position, Quaternion.identity);
			PlayerList.SendMessage("PublicPlay", 2);
			Destroy(gameObject);
		}
	}
	
}
