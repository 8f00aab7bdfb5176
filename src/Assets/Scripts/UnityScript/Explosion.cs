/*
 * On spawn, pushes each object tagged ToExplode or Object away from this position. It first sends
 * each one "Exp", then frees it from kinematics, parent, layer and constraints, so each needs an
 * ObjectScript and a Rigidbody2D.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


[Serializable]
public class Explosion : MonoBehaviour{
	public GameObject[] objects;
	public float explosionForce = 1000f;
	public Vector3 explosionPosition;
	public float explosionRadius = 50f;

	public virtual void Start (){
		explosionPosition = transform.position;
		Boom();
	}
	
	public virtual void Boom (){
		objects = GameObject.FindGameObjectsWithTag("ToExplode");
		objects = objects.Concat(GameObject.FindGameObjectsWithTag("Object")).ToArray();
		

		AddExplosionForce(objects, explosionForce, explosionPosition, explosionRadius);
	}

	public virtual void AddExplosionForce (GameObject[] objects, float explosionForce, Vector3 explosionPosition, float explosionRadius){
		for(var a = 0; a < objects.Length; a++){
			Vector3 direction = objects[a].transform.position - explosionPosition;
			// Force falls off linearly: at distance 10 with radius 50, calc is 0.8 and the force
			// is 800. Beyond the radius calc turns negative and pulls toward the centre.
			float calc = 1f - (direction.magnitude / explosionRadius);
			objects[a].GetComponent("ObjectScript").SendMessage("Exp");
			objects[a].GetComponent<Rigidbody2D>().isKinematic = false;
			objects[a].transform.SetParent(null);
			objects[a].layer = 0;
			
			objects[a].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
			objects[a].GetComponent<Rigidbody2D>().AddForce(direction.normalized * explosionForce * calc);
			objects[a].GetComponent<Rigidbody2D>().transform.Rotate (Vector3.up * Time.deltaTime * 1000, Space.Self);
		}
	}
	
}
