/*
 * Drifts the cloud right at Speed*0.03 units per second and wraps it from x 10 to -10 with a new
 * Speed of 6, 8 or 10.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class Cloud : MonoBehaviour{
	public float Speed = 5f;

	public virtual void Start (){
	}
	
	public virtual void Update (){
		transform.position = transform.position+Vector3.right * Time.deltaTime * (Speed*0.03f);
		if(transform.position.x>=10){
			var pos = transform.position;
			pos.x = -10;
			transform.position = pos;
			Speed = Random.Range(3,6)*2;
		}
	}
	
}
