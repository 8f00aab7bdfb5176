/*
 * A falling block for a stacking game. It lands and freezes when it hits the "Anvil", or when it
 * touches the top of an "Object" that is already stacked. On landing it becomes Manager.Last, adds
 * to the score and notifies the manager; a block that falls past the stack top drops to layer 8
 * instead. A true Rem, set by the ActionRem message, slides it right and destroys it. Touching the
 * "Floor" ends the game.
 */
using UnityEngine;

public class ObjectScript : MonoBehaviour {
	public float Speed = 30;
	public bool Collided;
	public GameObject ColObject;
	public Vector2 contactPoint;
	public Vector2 center;
	public Rigidbody2D rb;
	public Manager PlayerList;
	public bool IsUpper = true;
	public float height;
	public int ScoreAdd = 1;
	public bool Rem;
	public bool TrailRemover;
	public GameObject Shadow;
	public GameObject FloorEffect;
	void Start () {
		rb = GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
		PlayerList = GameObject.Find("Player").GetComponent("Manager") as Manager;
		// Full camera view height; OnCollisionEnter2D compares the block's y against half of it.
		height = 2.0f * Camera.main.orthographicSize;
	}
	void Update () {
		if(transform.position.y < 17.2f){
			
		}else{
			// Above y 17.2 the body is kinematic, so gravity does not move it.
			rb.isKinematic = true;
		}
		if(Collided == true && ColObject != null && Rem == false){
			// Keeps a landed block eased toward its support's x; at Speed 30 and 60 fps it closes
			// half the gap each frame.
			transform.position = Vector2.Lerp(transform.position, new Vector2(ColObject.transform.position.x, transform.position.y), Time.deltaTime * Speed);
		}
		if(PlayerList.Last != null){
			if(PlayerList.Last.transform.position.y <= transform.position.y){
			}else{
				// A loose block that is now below the stack top can no longer land.
				if(Collided == false){
				if(Rem == false){
					IsUpper = false;
					this.gameObject.layer = 8;
				}
				}
			}	
		}
		if(Rem == true){
			// A removed block clears the stack top every frame and loses its "Object" tag, so
			// nothing can land on it.
			PlayerList.Last = null;
			this.gameObject.layer = 12;
			float xPos = transform.position.x + 30 * Time.deltaTime;
			Vector3 pos = transform.position;
			pos.x = xPos;
			transform.position = pos;
			this.gameObject.tag = "Untagged";
			if(transform.position.x >= 50){
				Destroy(this.gameObject);
			}
			
		}
		if(TrailRemover == true){
			TrailRenderer trail = GetComponent(typeof(TrailRenderer)) as TrailRenderer;
			trail.time -= Time.deltaTime;
		}
	}
	void OnCollisionEnter2D (Collision2D col) {
		Collider2D collider = col.gameObject.GetComponent(typeof(Collider2D)) as Collider2D;
		// Only the first contact point is used.
		contactPoint = col.contacts[0].point;
		center = collider.bounds.center;
		// Rules for landing on an "Object": this block has not landed yet, it is still upper, its
		// y is below height/2, and the contact point is at or above the support's centre with x
		// under centre.x + 1.5. An "Anvil" hit always lands.
		if((Collided == false && col.gameObject.tag == "Object" && contactPoint.y >= center.y && contactPoint.x - 1.50f < center.x && IsUpper == true && transform.position.y < height/2) ||  col.gameObject.tag == "Anvil"){
			rb.isKinematic = true;
			ColObject = col.gameObject;
			PlayerList.Last = gameObject;
			this.gameObject.tag = "Object";
			PlayerList.Count++;
			PlayerList.Score += ScoreAdd;
			Collided = true;
			PlayerList.SendMessage ("TimeManager");
			TrailRemover = true;
			PlayerList.SendMessage("PublicPlay",0);

		}
		// Contact below the other collider's centre, with anything but a "PowerUp", moves the
		// block to layer 8.
		if(contactPoint.y < center.y && col.gameObject.tag != "PowerUp"){
			this.gameObject.layer = 8;
		}
		if(col.gameObject.tag == "Floor"){
			PlayerList.GameOver();
			Shadow.SendMessage("DestroyShadowScript");
			Instantiate(FloorEffect, transform.position - (Vector3)new Vector2(0,0.5f), Quaternion.identity);
		}
		
		
	}
	void ActionRem () {
		Rem = true;
	}
	void Exp () {
		// Only stops Update; collision callbacks still run.
		enabled = false;
		Debug.Log("DESTROY");
	}

}
