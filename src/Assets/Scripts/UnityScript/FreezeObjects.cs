/*
 * When Freeze is called, gathers every object tagged Object, ToExplode, Bomb or PowerUp and
 * reverses its gravity so it drifts upward off the play area; Manager triggers this by SendMessage
 * at game over and restart.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class FreezeObjects : MonoBehaviour
{
	public GameObject[] Objects;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Freeze()
	{
		Objects = GameObject.FindGameObjectsWithTag("Object");
		Objects = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), Objects, GameObject.FindGameObjectsWithTag("ToExplode"));
		Objects = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), Objects, GameObject.FindGameObjectsWithTag("Bomb"));
		Objects = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), Objects, GameObject.FindGameObjectsWithTag("PowerUp"));
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(Objects); i++)
		{
			// Every tagged object needs a Rigidbody2D, or GetComponent returns null and this line
			// throws.
			Objects[i].GetComponent<Rigidbody2D>().gravityScale = -5;
		}
	}
}
