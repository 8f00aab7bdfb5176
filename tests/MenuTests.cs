/*
 * Builds menu, splash, story, settings, fade and decoration components by hand with Make, wires
 * the fields a scene would supply, and checks them over a few frames. Faded and Menu are the
 * shared builders. Faded gives a Fade an Image, one Onces flag and an opaque black StartColor.
 * Menu returns a b with every parent panel and helper field set, its ManagerScript disabled and
 * StoryParent hidden. Saved flags such as Story, Music and HighScore go into PlayerPrefs or
 * CyreroPrefs before the component's first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static GameObject Faded(string name)
	{
		var fade = Make<Fade>(name);
		fade.Onces = new bool[1];
		fade.StartColor = new Color(0, 0, 0, 1);
		fade.gameObject.AddComponent<Image>();
		return fade.gameObject;
	}

	static b Menu()
	{
		var menu = Make<b>("Menu");
		menu.HighScoreText = Make<Text>();
		menu.Fade = Faded("Fade").GetComponent<Fade>();
		menu.Timers = new float[2];
		menu.Speed = 6;
		menu.ManagerScript = Make<Manager>();
		menu.ManagerScript.enabled = false;
		menu.PauseButton = Make<Toggle>();
		menu.GameParent = new GameObject("Game");
		menu.MenuParent = new GameObject("Menu");
		menu.SkinsParent = new GameObject("Skins");
		menu.ShopParent = new GameObject("Shop");
		menu.SettingsParent = new GameObject("Settings");
		menu.StoryParent = new GameObject("Story");
		menu.StoryParent.SetActive(false);
		return menu;
	}

	[Fact]
	public void BootLoadsTheGameAndRestartReloadsTheLoadedLevel()
	{
		// StartScene loads level 1 within one frame; Restart reloads that level, making two loads
		// while loadedLevel stays 1.
		Make<StartScene>();
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Make<RestartManager>().SendMessage("Restart");
		Assert.Equal(2, Application.levelLoads);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SplashFadesThenTheStoryShowsItsPanelsTheFirstTimeOnly()
	{
		var splash = Make<AnimSplashLogo>("Splash");
		var story = splash.gameObject.AddComponent<StoryAnim>();
		splash.Logo = Make<Image>("Logo").gameObject;
		splash.FadeNew = Faded("FadeNew");
		story.Images = new Image[4];
		story.ImageObjects = new GameObject[4];
		for (var i = 0; i < 4; i++) story.ImageObjects[i] = (story.Images[i] = Make<Image>("Panel")).gameObject;
		// Expected timeline: logo opaque by 4.5, story started and FadeNew's Image off by 6.2,
		// AcImg 1 by 11.2, and AcImg 3 by 26.2, with panel 2 faded out and panel 3 in.
		Engine.Frames(4.5f);
		Assert.True(splash.Logo.GetComponent<Image>().color.a > 0.99f);
		Assert.False(story.started);
		Engine.Frames(1.7f);
		Assert.True(story.started);
		Assert.False(splash.FadeNew.GetComponent<Image>().enabled);
		Engine.Frames(5);
		Assert.Equal(1, story.AcImg);
		Engine.Frames(15);
		Assert.Equal(3, story.AcImg);
		Assert.True(story.Images[2].color.a < 0.01f && story.Images[3].color.a > 0.99f);
		// Without a saved Story flag the first menu opens on StoryParent; ClickStory swaps back to
		// MenuParent.
		var first = Menu();
		Engine.Frame();
		Assert.True(first.StoryParent.activeSelf);
		Assert.False(first.MenuParent.activeSelf);
		var button = Make<StoryButton>();
		button.StoryParent = first.StoryParent;
		button.MenuParent = first.MenuParent;
		button.ClickStory();
		Assert.True(first.MenuParent.activeSelf);
		Assert.False(first.StoryParent.activeSelf);
		// PlayerPrefs.DeleteAll is not called here, so the second menu keeps StoryParent hidden
		// after the first has run.
		Engine.Clear();
		var again = Menu();
		Engine.Frame();
		Assert.False(again.StoryParent.activeSelf);
	}

	[Fact]
	public void MenuSwitchesPanelsPlaysReloadsPausesAndQuits()
	{
		// Story is set to 1 before the menu runs, and the saved HighScore 42 must show on the
		// first frame.
		PlayerPrefs.SetInt("Story", 1);
		CyreroPrefs.SetInt("HighScore", 42);
		var menu = Menu();
		Engine.Frame();
		Assert.Equal("42", menu.HighScoreText.text);
		// Each panel call shows its parent and hides the previous one after a frame.
		menu.SkinSelect();
		Engine.Frame();
		Assert.True(menu.SkinsParent.activeSelf && !menu.MenuParent.activeSelf);
		menu.Menu();
		Engine.Frame();
		Assert.True(menu.MenuParent.activeSelf && !menu.SkinsParent.activeSelf);
		menu.Settings();
		Engine.Frame();
		Assert.True(menu.SettingsParent.activeSelf && !menu.MenuParent.activeSelf);
		menu.Menu();
		Engine.Frame();
		menu.Shop();
		Engine.Frame();
		Assert.True(menu.ShopParent.activeSelf && !menu.SettingsParent.activeSelf);
		// Play shows GameParent within 0.3 and destroys ShopParent.
		menu.Play();
		Engine.Frames(0.3f);
		Assert.True(menu.GameParent.activeSelf && !menu.MenuParent.activeSelf);
		Assert.True(menu.ShopParent == null);
		// RealMenu reloads the level named Game; the Pause toggle then sets timeScale 0 and
		// StopTime while on, and clears StopTime while off.
		menu.RealMenu();
		Engine.Frames(1);
		Assert.Equal("Game", Application.loadedLevelName);
		menu.PauseButton.isOn = true;
		menu.Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.ManagerScript.StopTime);
		menu.PauseButton.isOn = false;
		menu.Pause();
		Assert.False(menu.ManagerScript.StopTime);
		Input.PressKey("escape");
		Engine.Frame();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void SettingsAreSavedRestoredAndSwitchMusicAndSounds()
	{
		// A saved 1 means off: Music 1 loads the toggle off, leaves GameplayMusic without a clip
		// and disables MenuMusic.
		PlayerPrefs.SetInt("Music", 1);
		var settings = Make<Settings>();
		settings.MusicToggle = Make<Toggle>();
		settings.SoundsToggle = Make<Toggle>();
		settings.NotificationsToggle = Make<Toggle>();
		settings.MenuMusic = Make<AudioSource>();
		settings.CamMusic = Make<AudioSource>();
		settings.GameplayMusic = Make<AudioSource>();
		settings.MusicClip = new AudioClip();
		Engine.Frame();
		Assert.False(settings.MusicToggle.isOn);
		Assert.Null(settings.GameplayMusic.clip);
		Assert.False(settings.MenuMusic.enabled);
		// Turning music on saves 0 and sets the clip; turning sounds and notifications off saves 1
		// each and disables CamMusic.
		settings.MusicToggle.isOn = true;
		settings.SoundsToggle.isOn = false;
		settings.NotificationsToggle.isOn = false;
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Same(settings.MusicClip, settings.GameplayMusic.clip);
		Assert.True(settings.MenuMusic.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
		Assert.False(settings.CamMusic.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Notifications"));
	}

	[Fact]
	public void MenuShowsTheSavedMoney()
	{
		CyreroPrefs.SetInt("Money", 70);
		var money = Make<MenuMoney>();
		money.MoneyText = Make<Text>();
		Engine.Frame();
		Assert.Equal("70", money.MoneyText.text);
	}

	[Fact]
	public void FadesGoInAndOutAndRestart()
	{
		var fade = Faded("Fade").GetComponent<Fade>();
		var image = fade.GetComponent<Image>();
		// FadeIn reaches StartColor and clears its flag within 3; FadeOut then disables the Image
		// and clears FadeOut.
		fade.FadeInFunction();
		Engine.Frames(3);
		Assert.True(image.color == fade.StartColor && !fade.FadeIn);
		fade.FadeOutFunction();
		Engine.Frames(3);
		Assert.False(image.enabled || fade.FadeOut);
		// UnFade clears Onces[0]; ReFade puts the overlay back to StartColor, and within 3 it is
		// disabled again.
		var start = Make<FadeStart>();
		start.Onces = new[] { true };
		start.StartColor = new Color(0, 0, 0, 1);
		var overlay = start.gameObject.AddComponent<Image>();
		start.UnFade();
		Assert.False(start.Onces[0]);
		start.ReFade();
		Assert.True(overlay.color == start.StartColor);
		Engine.Frames(3);
		Assert.False(overlay.enabled);
	}

	[Fact]
	public void ResetDeletesAllSavedData()
	{
		// Money goes through CyreroPrefs and Story through plain PlayerPrefs; ResetParefs must
		// clear both in one frame.
		CyreroPrefs.SetInt("Money", 5);
		PlayerPrefs.SetInt("Story", 1);
		Make<ResetParefs>();
		Engine.Frame();
		Assert.Equal(0, Money);
		Assert.Equal(0, PlayerPrefs.GetInt("Story"));
	}

	[Fact]
	public void CloudsWrapEyesBlinkAndAShadowGoesOnceItsBlockLands()
	{
		var cloud = Make<Cloud>();
		// A cloud at x 10 is expected at -10 after one frame, with Speed one of 6, 8 or 10.
		cloud.transform.position = new Vector2(10, 3);
		var eyes = Make<Eyes>();
		eyes.e = new GameObject("Closed");
		eyes.e.SetActive(false);
		var block = Make<ObjectScript>("Block");
		block.enabled = false;
		// The block's y is 20 minus half of 27.855, about 6.07; the shadow is expected at y -8.3,
		// scaled to half of ShadowScale (2, 1).
		block.transform.position = new Vector2(0, 20 - 27.855f / 2);
		var shadow = Make<ObjectShadow>();
		shadow.Parent = block.gameObject;
		shadow.ShadowScaleX = 2;
		shadow.ShadowScaleY = 1;
		Engine.Frame();
		Assert.Equal(-10, cloud.transform.position.x, 3);
		Assert.Contains(cloud.Speed, new[] { 6f, 8, 10 });
		Assert.Equal(new Vector3(1, 0.5f, 0), shadow.transform.localScale);
		Assert.Equal(-8.3f, shadow.transform.position.y, 3);
		Assert.InRange(eyes.Timer1, 2, 5);
		Engine.Frames(eyes.Timer1 - 0.1f);
		Assert.False(eyes.e.activeSelf);
		Engine.Frames(0.15f);
		Assert.True(eyes.e.activeSelf);
		Engine.Frames(0.3f);
		Assert.False(eyes.e.activeSelf);
		// Once the block reports Collided, its shadow is destroyed within 3.
		block.Collided = true;
		Engine.Frames(3);
		Assert.True(shadow == null);
	}
}
