/*
 * Component whose Start, Update and MusicTurn bodies are empty.
 */
using UnityEngine;

public class SettingsButtons : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
	void MusicTurn () {
		
	}
}
