/*
 * Reloads the current scene when Restart is invoked.
 */
using UnityEngine;

public class RestartManager : MonoBehaviour {
	void Start () {
		
	}
	void Update () {
		
	}
	void Restart () {
		Application.LoadLevel(Application.loadedLevel);
	}
}
