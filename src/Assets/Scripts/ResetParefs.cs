/*
 * Calls PlayerPrefs.DeleteAll every frame while enabled.
 */
using UnityEngine;

public class ResetParefs : MonoBehaviour {
	void Start () {
	}
	void Update () {
		PlayerPrefs.DeleteAll();
	}
}
