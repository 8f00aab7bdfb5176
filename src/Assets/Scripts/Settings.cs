/*
 * Keeps three toggles in step with PlayerPrefs. A stored 1 means off and 0 means on. Start turns
 * off the toggles stored as 1, and Update writes each toggle's state back every frame and switches
 * the audio sources to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {
	public AudioSource MenuMusic;
	public AudioSource CamMusic;
	public AudioSource GameplayMusic;
	public AudioClip MusicClip;
	public Toggle MusicToggle;
	public Toggle SoundsToggle;
	public Toggle NotificationsToggle;
	void Start () {
		if(PlayerPrefs.GetInt("Music") == 1){
			MusicToggle.isOn = false;
		}
		if(PlayerPrefs.GetInt("Sounds") == 1){
			SoundsToggle.isOn = false;
		}
		if(PlayerPrefs.GetInt("Notifications") == 1){
			NotificationsToggle.isOn = false;
		}
	}
	void Update () {
		if(MusicToggle.isOn == true){
			PlayerPrefs.SetInt("Music",0);
			GameplayMusic.clip = MusicClip;
			MenuMusic.enabled = true;
		}else{
			PlayerPrefs.SetInt("Music",1);
			// With music off, the gameplay source loses its clip and the menu music is disabled.
			GameplayMusic.clip = null;
			MenuMusic.enabled = false;
		}
		if(SoundsToggle.isOn == true){
			PlayerPrefs.SetInt("Sounds",0);
			CamMusic.enabled = true;
		}else{
			PlayerPrefs.SetInt("Sounds",1);
			CamMusic.enabled = false;
		}
		if(NotificationsToggle.isOn == true){
			PlayerPrefs.SetInt("Notifications",0);
		}else{
			PlayerPrefs.SetInt("Notifications",1);
		}
	}
	/// <summary>
	/// Empty handler.
	/// </summary>
	void Music () {
		
	}
}
