/*
 * Runs the power-up effects. SloMo and MagicFloor are timed through Timer[0] and Timer[1], so
 * Timer needs at least two slots, and they share one timer panel that slides on screen while
 * either is active. AddMoney, Score2x and RemoveUp act at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class PowerupsManager : MonoBehaviour {
	public Manager ManagerScript;
	public float[] Timer;
	public bool isSloMo;
	public bool isMagicFloor;
	public GameObject Floor;
	public Text TimerText;
	public GameObject TimerObject;
	public Image TimerImage;
	public Sprite FloorImage;
	public Sprite SlomoImage;
	public AudioSource MusicAudio;
	public AudioSource MainAudio;
	public SpriteRenderer MagicFloorImage;
	void Start () {
	}
	void Update () {
		if(isSloMo == true){
			// Slow motion counts at double rate to 15, which is 7.5 scaled seconds, or 10 real
			// seconds at timeScale 0.75.
			Timer[0] += Time.deltaTime * 2;
			TimerText.text = Mathf.Round(15 - Timer[0]) + "s";
			if(Timer[0] >= 15){
				EndSloMo();
			}
		}
		if(isSloMo == true || isMagicFloor == true){
			TimerObject.transform.position = Vector2.Lerp(TimerObject.transform.position, new Vector2(-3.8f,7.3f), Time.deltaTime * 5);
		}else{
			TimerObject.transform.position = Vector2.Lerp(TimerObject.transform.position, new Vector2(-8, 7.3f), Time.deltaTime * 5);
		}
		if(isSloMo == true){
			TimerImage.sprite = SlomoImage;
		}
		if(isMagicFloor == true){
			MagicFloorImage.color = Color.Lerp(MagicFloorImage.color, new Color(1,1,1,1), Time.deltaTime * 5);
			// With both effects active, the magic floor's sprite and text are written last and are
			// the ones shown.
			TimerImage.sprite = FloorImage;
			Timer[1] += Time.deltaTime;
			TimerText.text = Mathf.Round(15 - Timer[1]) + "s";
			if(Timer[1] >= 15){
				EndMagicFloor();
			}
		}else{
			MagicFloorImage.color = Color.Lerp(MagicFloorImage.color, new Color(1,1,1,0), Time.deltaTime * 5);
		}
	}
	void SloMo () {
		if(isSloMo == true){
			// Collecting it again while active buys 15 more units: from 10 the timer goes to -5,
			// and the panel shows 20s.
			Timer[0] -= 15;	
		}
		MusicAudio.pitch = 0.5f;
		MainAudio.pitch = 0.5f;
		ManagerScript.StopTime = true;
		Time.timeScale = 0.75f;
		isSloMo = true;
	}
	void EndSloMo () {
		MusicAudio.pitch = 1;
		MainAudio.pitch = 1;
		ManagerScript.StopTime = false;
		isSloMo = false;
		Timer[0] = 0;
	}
	void AddMoney () {
		CyreroPrefs.SetInt("Money",CyreroPrefs.GetInt("Money") + 50);
	}
	void MagicFloor () {
		// The retag means ObjectScript's "Floor" check fails, so blocks that hit it do not end the
		// game.
		Floor.tag = "MagicFloor";
		isMagicFloor = true;
	}
	void EndMagicFloor () {
		Floor.tag = "Floor";
		isMagicFloor = false;
		Timer[1] = 0;
	}
	void Score2x () {
		// Adds a flat 15 to the score.
		ManagerScript.Score = ManagerScript.Score + 15;
	}
	void RemoveUp () {
		ManagerScript.SendMessage ("Remove");
	}
}
