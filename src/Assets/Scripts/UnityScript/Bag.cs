/*
 * Animates a money bag: MoveBag replays MoneyGet and sets isMoving, then Update grows and fades
 * the bag under MoneyBG until its scale passes 5. At that point it restores the bag under Hand, at
 * the position taken from HandPick in Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class Bag : MonoBehaviour{
	public bool isMoving;
	public Vector2 startpos;
	public Vector2 endpos = new Vector2(-3f, 9f);
	public int speed = 4;
	public GameObject MoneyBG;
	public GameObject Hand;
	public GameObject MoneyObject;
	public GameObject HandPick;

	public virtual void Start (){
		startpos = HandPick.transform.localPosition;
	}
	
	public virtual void Update (){
		if(isMoving){
			transform.localScale += (Vector3)(new Vector2(1f,1f)*Time.deltaTime*5);
			GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, new Color(1f, 1f, 1f, 0f), Time.deltaTime*5);
			transform.SetParent(MoneyBG.transform);
		}
		if(transform.localScale.x>5){
			isMoving=false;
			GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
			transform.localScale = new Vector2(0.45f, 0.45f);
			transform.SetParent(Hand.transform);
			transform.localPosition = startpos;
			
		}
		if(transform.position.x <= endpos.x+4){
			// The cast truncates, so the increment is 0 for frames shorter than 0.2 s.
			speed+=(int)(Time.deltaTime*5f);
		}
		
	}

	public virtual void MoveBag (){
		isMoving = true;
		MoneyObject.GetComponent<Animator>().Play("MoneyGet", -1, 0f);
	}
	
}
