/*
 * Drives the menu scene: shows the story panel on first run, swaps menu panels, starts play and
 * reloads scenes, sending FadeInFunction and FadeOutFunction to a Fade object along the way. The
 * public methods only set flags, and Update acts on them, so each request takes effect on the next
 * frame. Pause also stops time and tells Manager to stop restoring the time scale.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class b : MonoBehaviour
{
	public Text HighScoreText;
	public Fade Fade;
	public bool FadingIn;
	public bool FadingOut;
	public float Speed;
	public float[] Timers;
	public bool FadeInMade;
	public bool FadeOutMade;
	private string Action = "Game";
	public string[] ToLoad;
	public bool HSTextNone;
	public float PauseStartScale;
	public Manager ManagerScript;
	public Toggle PauseButton;
	public bool SceneTiming;
	public bool SceneTimingToMenu;
	public float SceneTimer;
	public GameObject GameParent;
	public GameObject MenuParent;
	public GameObject SkinsParent;
	public GameObject ShopParent;
	public GameObject SettingsParent;
	public GameObject StoryParent;
	public GameObject MenuFade;
	public bool SkinFading;
	public bool ShopFading;
	public bool SettingsFading;
	public bool MenuFading;
	public bool ToLoadFading;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Story") == 0)
		{
			MenuParent.SetActive(false);
			StoryParent.SetActive(true);
			PlayerPrefs.SetInt("Story", 1);
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		if (!HSTextNone)
			HighScoreText.text = CyreroPrefs.GetInt("HighScore").ToString();
		if (FadingIn)
		{
			// FadingIn is cleared at once, so it sends one fade message per frame in which it is
			// set; SceneTiming and SceneTimingToMenu set it again each frame to keep the fade
			// going.
			FadingIn = false;
			Fade.SendMessage("FadeInFunction");
			// Timers[0] advances at Speed/6 per second, so with Speed 6 it reaches 1 after one
			// second.
			Timers[0] = Timers[0] + Time.deltaTime * (Speed / 6);
			if (!(Timers[0] < 1))
				FadeInMade = true;
		}
		if (ToLoadFading)
		{
			FadingIn = false;
			Fade.SendMessage("FadeInFunction");
			Timers[0] = Timers[0] + Time.deltaTime * (Speed / 6);
			if (!(Timers[0] < 1))
			{
				FadeInMade = true;
				// Once the fade timer reaches 1, loads the scene named in Action, which RealMenu
				// sets to Game.
				Application.LoadLevel(Action);
			}
		}
		if (FadingOut)
		{
			Fade.SendMessage("FadeOutFunction");
			Timers[1] = Timers[1] + Time.deltaTime * Speed;
			if (!(Timers[1] < 1))
				FadeOutMade = true;
		}
		if (SceneTiming)
		{
			FadingIn = true;
			SceneTimer += Time.deltaTime;
			// After 0.25 s of fading, the menu is swapped for the game panel in the same scene.
			if (!(SceneTimer < 0.25f))
			{
				FadingIn = false;
				MenuParent.SetActive(false);
				GameParent.SetActive(true);
				SceneTimer = 0;
				SceneTiming = false;
			}
		}
		if (SceneTimingToMenu)
		{
			FadingIn = true;
			SceneTimer += Time.deltaTime;
			// After 0.5 s of fading, the current scene is reloaded.
			if (!(SceneTimer < 0.5f))
				Application.LoadLevel(Application.loadedLevel);
		}
		// Panel requests are one-shot: each flag is cleared in the frame it is handled.
		if (SkinFading)
		{
			MenuParent.SetActive(false);
			SkinsParent.SetActive(true);
			SkinFading = false;
		}
		if (SettingsFading)
		{
			MenuParent.SetActive(false);
			SettingsParent.SetActive(true);
			SettingsFading = false;
		}
		if (ShopFading)
		{
			MenuParent.SetActive(false);
			ShopParent.SetActive(true);
			ShopFading = false;
		}
		if (MenuFading)
		{
			ShopParent.SetActive(false);
			SettingsParent.SetActive(false);
			SkinsParent.SetActive(false);
			GameParent.SetActive(false);
			MenuParent.SetActive(true);
			MenuFading = false;
		}
	}

	public virtual void Play()
	{
		SceneTimer = 0;
		SceneTiming = true;
		Destroy(SkinsParent);
		Destroy(ShopParent);
		Destroy(SettingsParent);
		Destroy(StoryParent);
	}

	public virtual void RealMenu()
	{
		Action = "Game";
		ToLoadFading = true;
	}

	public virtual void UnFade()
	{
		Fade.SendMessage("UnFade");
	}

	public virtual void Menu()
	{
		MenuFading = true;
	}

	public virtual void SkinSelect()
	{
		SkinFading = true;
	}

	public virtual void Settings()
	{
		SettingsFading = true;
	}

	public virtual void Shop()
	{
		ShopFading = true;
	}

	public virtual void Pause()
	{
		// Unpausing only clears StopTime; Manager.Update then sets Time.timeScale back to TSCount
		// on the next frame.
		if (!PauseButton.isOn) ManagerScript.StopTime = false;
		if (PauseButton.isOn)
		{
			ManagerScript.StopTime = true;
			Time.timeScale = 0;
		}
	}
}
