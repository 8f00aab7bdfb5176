/*
 * Central game-state controller shared by the player, generator, helper and end-screen UI. Start
 * loads saved money and high score and sets up saved values on a first run. Update drives the
 * speed ramp, the score display and high-score saving, and runs three per-frame phases chosen by
 * flags: EndGame (revive countdown), EndOfEnd (final screen) and StartRevive (tear-down back to
 * play). GameOver enters one of the first two phases; Revive and RestartRevive enter the third.
 * The onces array holds one-shot flags, and the free-money popup clears index 5.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine.UI;

[System.Serializable]
public class Manager : MonoBehaviour
{
	public GameObject Last;
	public GameObject EndObjects;
	public int Count;
	public int Score;
	public float ScoreTimeAdder;
	public TextMesh ScoreText;
	public int HighScore;
	public TextMesh HighScoreText;
	public int[] UnlockedSkins;
	public bool Helper;
	public GameObject HelperObject;
	public Vector2 HelperPos;
	public Vector2 HelperEndPos;
	public float AdTimer = 5;
	public float LevelTime;
	public Player PlayerScript;
	public Generator GeneratorScript;
	public GameObject EndObject;
	public GameObject EndOfEndObject;
	public bool EndGame;
	public Slider AdSlider;
	public bool EndOfEnd;
	public int ReviveCount;
	/// <summary>
	/// onces[0] and onces[1] make the end panels snap to zero scale on their first shown frame;
	/// onces[5] limits the free-money popup to one showing until the popup hides.
	/// </summary>
	public bool[] onces;
	public Text EndScore;
	public Text EndHighScore;
	public GameObject FadeOver;
	public float Money;
	public Text MoneyText;
	public bool StopTime;
	public bool StartRevive;
	/// <summary>
	/// TSCount is the running Time.timeScale and TSFloat is its next increment; Start saves both so
	/// RestartRevive can restore them.
	/// </summary>
	public float TimeScaler = 0.04f;
	public float TSFloat = 0.2f;
	public float TSCount = 1.05f;
	public float StartTSFloat;
	public float StartTSCount;
	public AudioSource MainAudio;
	public AudioSource MusicAudio;
	public AudioClip GameOverSound;
	public AudioClip ClickSound;
	public AudioClip FallSound;
	public AudioClip MoveSound;
	public AudioClip BombSound;
	public AudioClip PlayerExplosion;
	public AudioClip PickupCollect;
	public bool isGameOver;
	public GameObject Fade;
	public AudioSource MenuMusic;
	public RainController RainScript;
	public GameObject PickupsSelect;
	public int freegift;	

	public virtual void Start()
	{
		StartTSFloat = TSFloat;
		StartTSCount = TSCount;
		Time.timeScale = 1.2f;
		// GetInt returns 0 for an unset key, so this branch sets up saved values on first launch:
		// a newly generated string, zero scores and money, and skin 0 marked unlocked.
		if (PlayerPrefs.GetInt("FirstTime") == 0)
		{
			GenPass();
			CyreroPrefs.SetInt("HighScore", 0);
			PlayerPrefs.SetInt("Score", 0);
			CyreroPrefs.SetInt("ActualSkin", 0);
			CyreroPrefs.SetInt("Money", 0);
			CyreroPrefs.SetInt(RuntimeServices.op_Addition("unlocked", "0"), 1);
			PlayerPrefs.SetInt("UnlockedSkins", 0);
			PlayerPrefs.Save();
		}
		Money = CyreroPrefs.GetInt("Money");
		HighScoreText.text = CyreroPrefs.GetInt("HighScore").ToString();
		HighScore = CyreroPrefs.GetInt("HighScore");
	}

	public virtual void Update()
	{
		// AudioSource clamps volume to 0..1, so the menu music fades out over about a second and
		// then stays silent.
		MenuMusic.volume = MenuMusic.volume - Time.deltaTime;

		if (Input.GetMouseButtonDown(0)) MainAudio.PlayOneShot(ClickSound);

		MoneyText.text = Money.ToString();
		// While the game is paused, b.Pause sets timeScale to 0, and StopTime keeps this line from
		// overwriting it.
		if (!StopTime) Time.timeScale = TSCount;
		EndScore.text = Score.ToString();
		if (Score < HighScore)
			EndHighScore.text = HighScore.ToString();
		else
			EndHighScore.text = Score.ToString();
		// A Count of 2 or more slides the helper onto HelperPos. There Helper.On fires and resets
		// Count to 0, which sends the helper back toward HelperEndPos.
		if (Count >= 2)
			HelperObject.transform.position = Vector2.Lerp(HelperObject.transform.position, HelperPos, Time.deltaTime * 5);
		else
			HelperObject.transform.position = Vector2.Lerp(HelperObject.transform.position, HelperEndPos, Time.deltaTime * 3);
		ScoreText.text = Score.ToString();
		// The high score is stored only on frames where it is beaten, not on every frame.
		if (Score > HighScore)
		{
			HighScore = Score;
			CyreroPrefs.SetInt("HighScore", Score);
			HighScoreText.text = Score.ToString();
			PlayerPrefs.Save();
		}
		if (EndGame)
		{
			PlayerScript.ActuMove = 0;
			PlayerScript.isClicking = true;
			MusicAudio.volume = MusicAudio.volume - Time.deltaTime * 5;
			// The end screens run at normal speed, whatever the speed ramp has reached.
			Time.timeScale = 1;
			FadeOver.SetActive(true);
			FadeOver.GetComponent<Image>().enabled = true;
			if (!StartRevive)
				FadeOver.SendMessage("FadeInFunction");
			// Revive-offer countdown: the slider shows the fraction of time left, so after 2 s it
			// reads 3/5 = 0.6. At 0 the offer panel shrinks and EndOfEnd opens the final screen.
			AdTimer -= Time.deltaTime;
			AdSlider.value = AdTimer / 5;
			if (!(AdSlider.value > 0))
			{
				EndOfEnd = true;
				EndObject.transform.localScale = Vector3.Lerp(EndObject.transform.localScale, Vector2.zero, Time.deltaTime * 6);
			}
			else
			{
				if (!onces[0])
					EndObject.transform.localScale = Vector3.zero;
				EndObject.transform.localScale = Vector3.Lerp(EndObject.transform.localScale, new Vector2(1, 1), Time.deltaTime * 6);
				onces[0] = true;
			}
		}
		if (EndOfEnd)
		{
			// freegift is rolled from 0–14 at game over, so the free-money popup has a 1 in 15
			// chance. Setting freegift to 1 stops further showings during this game over.
			if (freegift == 0 && !onces[5])
			{
				gameObject.SendMessage("Show");
				freegift = 1;
				onces[5] = true;
			}
			PlayerScript.isClicking = true;
			Time.timeScale = 1;
			FadeOver.SetActive(true);
			FadeOver.SendMessage("FadeInFunction");
			MusicAudio.volume = MusicAudio.volume - Time.deltaTime * 5;
			if (!onces[1])
				EndOfEndObject.transform.localScale = Vector3.zero;
			EndOfEndObject.SetActive(true);
			EndOfEndObject.transform.localScale = Vector3.Lerp(EndOfEndObject.transform.localScale, new Vector2(1, 1), Time.deltaTime * 6);
			onces[1] = true;
			
		}
		// Runs every frame until the final panel's scale compares equal to zero. Unity's Vector3
		// == allows tiny differences, so the shrinking Lerp eventually passes the check and play
		// resumes.
		if (StartRevive)
		{
			EndGame = false;
			EndOfEnd = false;
			EndObject.SetActive(false);
			EndObject.transform.localScale = Vector2.zero;
			HelperObject.SendMessage("DestroyOnlyFloating");
			HelperObject.SendMessage("OnlyRemove");
			AdTimer = 5;
			AdSlider.value = 1;
			EndOfEndObject.transform.localScale = Vector3.Lerp(EndOfEndObject.transform.localScale, Vector2.zero, Time.deltaTime * 6);
			if (EndOfEndObject.transform.localScale == Vector3.zero)
			{
				EndOfEndObject.SetActive(false);
				PlayerScript.enabled = true;
				GeneratorScript.enabled = true;
				StartRevive = false;
			}
			PlayerScript.isClicking = false;
			FadeOver.SendMessage("FadeOutFunction");
		}
	}

	public virtual void GameOver()
	{
		// isGameOver makes repeated calls, such as several collisions, do nothing until a revive
		// or restart clears it.
		if (!isGameOver)
		{
			freegift = UnityEngine.Random.Range(0, 15);
			PlayerScript.isClicking = true;
			isGameOver = true;
			MainAudio.PlayOneShot(GameOverSound);
			EndObjects.SetActive(true);
			GeneratorScript.enabled = false;
			// A ReviveCount of 0 means no revive has been used yet, so objects freeze and a revive
			// is offered; otherwise the game goes straight to the final screen.
			if (ReviveCount == 0)
			{
				gameObject.SendMessage("Freeze");
				EndGame = true;
			}
			else
			{
				MainAudio.PlayOneShot(GameOverSound);
				EndOfEnd = true;
				FadeOver.GetComponent<Image>().enabled = true;
				FadeOver.SendMessage("FadeInFunction");
			}
		}
	}

	public virtual void Revive()
	{
		PlayerScript.ActuMove = 0;
		PlayerScript.isClicking = false;
		MusicAudio.volume = 0.8f;
		isGameOver = false;
		Debug.Log("Revived");
		StartRevive = true;
		// Marks the single revive as used, so the next GameOver skips the offer.
		if (ReviveCount == 0)
			ReviveCount = 1;
		FadeOver.SendMessage("FadeOutFunction");
	}

	public virtual void RestartRevive()
	{
		int num = UnityEngine.Random.Range(0, 4);
		Debug.Log("SIMPLE AD " + num);
		// Random.Range(0,4) gives 0–3, so SimpleAd shows on about one restart in four.
		if (num == 0)
			SimpleAd.ShowAd();
		HighScore = CyreroPrefs.GetInt("HighScore");
		HighScoreText.text = CyreroPrefs.GetInt("HighScore").ToString();
		// Restart freezes leftover objects and resets speed, score and ReviveCount, then reuses
		// the revive tear-down through StartRevive.
		gameObject.SendMessage("Freeze");
		TSFloat = StartTSFloat;
		TSCount = StartTSCount;
		PickupsSelect.SendMessage("ShowFirst");
		RainScript.SendMessage("WeatherGen");
		HelperObject.SendMessage("ResetMoney");
		PlayerScript.ActuMove = 0;
		PlayerScript.isClicking = false;
		MusicAudio.volume = 0.8f;
		isGameOver = false;
		Debug.Log("Revived");
		StartRevive = true;
		Score = 0;
		ReviveCount = 0;
	}

	public virtual void Menu()
	{
		PlayerScript.isClicking = false;
		Application.LoadLevelAsync(Application.loadedLevel);
	}

	public virtual void Remove()
	{
		HelperObject.SendMessage("OnlyRemove");
	}

	public virtual void TimeManager()
	{
		// Each call raises the speed by a shrinking step. For example, TSCount 1.05 becomes 1.25
		// and TSFloat 0.2 becomes 0.1962, so the next call gives about 1.446.
		TSCount += TSFloat;
		TSFloat -= TSFloat * 0.019f;
		// Reloads Money from saved prefs so the on-screen value follows rewards saved elsewhere.
		Money = CyreroPrefs.GetInt("Money");
	}

	public virtual void PublicPlay(int number)
	{
		// Only the numbers 0–4 play a clip; any other value plays nothing.
		if (number == 0)
			MusicAudio.PlayOneShot(FallSound);
		if (number == 1)
			MusicAudio.PlayOneShot(MoveSound);
		if (number == 2)
			MusicAudio.PlayOneShot(BombSound);
		if (number == 3)
			MusicAudio.PlayOneShot(PlayerExplosion);
		if (number == 4)
			MusicAudio.PlayOneShot(PickupCollect);
	}

	public virtual void FromMenu()
	{
		isGameOver = false;
		PlayerScript.ActuMove = 0;
		EndGame = false;
		EndOfEnd = false;
		EndObject.SetActive(false);
		EndObject.transform.localScale = Vector2.zero;
		HelperObject.SendMessage("DestroyOnlyFloating");
		HelperObject.SendMessage("OnlyRemove");
		EndObject.SetActive(false);
		EndOfEndObject.SetActive(false);
		AdTimer = 3;
		AdSlider.value = 1;
		FadeOver.GetComponent<Image>().enabled = false;
		// This is a single Lerp step, so the restore block below runs only if the panel is already
		// at zero scale.
		EndOfEndObject.transform.localScale = Vector3.Lerp(EndOfEndObject.transform.localScale, Vector2.zero, Time.deltaTime * 6);
		if (EndOfEndObject.transform.localScale == Vector3.zero)
		{
			EndOfEndObject.SetActive(false);
			PlayerScript.enabled = true;
			GeneratorScript.enabled = true;
			StartRevive = false;
		}
		FadeOver.SendMessage("FadeOutFunction");
		Fade.SendMessage("FadeOutFunction");
	}

	/// <summary>
	/// Builds a 30-character string and saves it to PlayerPrefs. Each character is picked from
	/// CyreroPrefs.alphabet using a cryptographic random byte modulo the alphabet length.
	/// </summary>
	public virtual void GenPass()
	{
		string chars = CyreroPrefs.alphabet;
		string s = null;
		using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
		{
			byte[] buffer = new byte[1];
			for (int i = 0; i < 30; i++) {
				rng.GetBytes(buffer);
				s = RuntimeServices.op_Addition(s, chars[buffer[0] % chars.Length]);
			}
		}
		PlayerPrefs.SetString("drowssap", s);
		PlayerPrefs.Save();
	}
}
