/*
 * Moves the player between three lanes at -MoveLength, 0 and +MoveLength, using a left or right
 * screen click or the arrow keys, and eases it toward the chosen lane.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public float Speed = 5;
	public float height;
	public float width;
	public int MoveLength = 3;
	public float ActuMove;
	public bool isClicking;
	public GameObject Elements;
	public Animator Anim;
	public Manager ManagerScript;
	void Start () {
		Anim = Elements.GetComponent(typeof(Animator)) as Animator;
		height = 2.0f * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;
		// The lane step is the view width over 2.5, truncated; with orthographicSize 5 and aspect
		// 0.5625 the width is 5.625, so the step is 2.
		MoveLength = (int)((width) / 2.5f);
	}
	void Update () {
		transform.position = Vector2.Lerp(transform.position, new Vector2(ActuMove, transform.position.y), Time.deltaTime * Speed);
		if(Input.GetMouseButtonDown(0) == true && isClicking == false){
			// Left is allowed only from 0 or the right lane, and right only from 0 or the left
			// lane, which caps the lanes at three.
			if(Input.mousePosition.x < Screen.width / 2 && ActuMove >= 0){
				ManagerScript.SendMessage ("PublicPlay", 1);
				ActuMove -= MoveLength;
				Anim.Play ("PlayerElements", -1, 1.0f);
			}
			if(Input.mousePosition.x > Screen.width / 2 && ActuMove <= 0 && isClicking == false){
				ManagerScript.SendMessage ("PublicPlay", 1);
				ActuMove += MoveLength;
				Anim.Play ("PlayerElements", -1, 1.0f);
			}
		}
		if(Input.GetKeyDown ("left") && ActuMove >= 0){
			ActuMove -= MoveLength;
			Anim.Play ("PlayerElements", -1, 1.0f);
			ManagerScript.SendMessage ("PublicPlay", 1);
		}
		if(Input.GetKeyDown ("right") && ActuMove <= 0){
			ActuMove += MoveLength;
			Anim.Play ("PlayerElements", -1, 1.0f);
			ManagerScript.SendMessage ("PublicPlay", 1);
		}
		// isClicking is cleared at the end of every frame.
		isClicking = false;
	}
}
