/*
 * Keeps a shadow at a fixed height under its parent block and scales it by the parent's distance
 * to FloorPos divided by 27.855; with FloorPos (0,20), a parent at y -7.855 gives a factor of 1.
 * For a block, landing makes the shadow shrink toward zero and then destroys it.
 */
using UnityEngine;

public class ObjectShadow : MonoBehaviour {
	public Vector2 PositionTo = new Vector2(0,-8.3f);
	public Vector2 FloorPos = new Vector2(0,20);
	public GameObject Parent;
	public float DistanceToFloor;
	public float ShadowScaleX;
	public float ShadowScaleY;
	public float RealDistance;
	public bool isntBlock;
	void Start () {
		
	}
	void Update () {
		Vector3 pos = transform.position;
		pos.y = PositionTo.y;
		transform.position = pos;
		DistanceToFloor = Vector2.Distance(new Vector2(0,Parent.transform.position.y), FloorPos) / 27.855f;
		if(isntBlock == false){
			if(((ObjectScript)Parent.GetComponent(typeof(ObjectScript))).Collided == false){
			transform.localScale = new Vector2(ShadowScaleX * DistanceToFloor,ShadowScaleY * DistanceToFloor);
		}else{
			transform.localScale = Vector3.Lerp(transform.localScale, Vector2.zero, Time.deltaTime * 5);	
			// The shadow is destroyed only when the scale equals zero exactly.
			if(transform.localScale == Vector3.zero){
				Destroy(gameObject);
			}
		}
		}else{
			transform.localScale = new Vector2(ShadowScaleX * DistanceToFloor,ShadowScaleY * DistanceToFloor);
		}
	}
	/// <summary>
	/// Target of the message ObjectScript sends on floor contact; the body is empty.
	/// </summary>
	void DestroyShadowScript () {
	}
}
