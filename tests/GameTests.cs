/*
 * Plays whole game runs built by GameScene through scripted taps, keys, spawns and frames, then
 * checks score, money, sounds, prefs and power-up state. Each test starts from the empty scene and
 * prefs that SceneTest's constructor leaves, and Launch runs one frame so start-up code has run
 * before the first check. Spawn drops a prefab at (0, 18); Land is used for objects that should
 * join the stack, and Touch for contact with a given object at a given point. Tests that depend on
 * chance seed UnityEngine.Random first so each run repeats.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void FirstLaunchUnlocksTheFreeSkin()
	{
		Launch();
		Assert.Equal(1, CyreroPrefs.GetInt("unlocked0"));
	}

	[Fact]
	public void TapsAndArrowsMoveOneLaneWithinTheOuterLanes()
	{
		var s = Launch();
		// MoveLength is one lane's width, so ActuMove takes -lane, 0 or lane across the three
		// lanes reached here.
		var lane = s.Player.MoveLength;
		// A tap at x 100 counts as the left side: ActuMove goes to -lane, MoveSound plays and the
		// PlayerElements animation starts.
		Input.PressMouse(new Vector3(100, 500, 0));
		Engine.Frame();
		Assert.Equal(-lane, s.Player.ActuMove);
		Assert.Same(s.Manager.MoveSound, s.Manager.MusicAudio.played);
		Assert.Equal("PlayerElements", s.Player.Elements.GetComponent<Animator>().playing);
		// A second left tap from the outer left lane leaves ActuMove at -lane.
		Input.PressMouse(new Vector3(100, 500, 0));
		Engine.Frame();
		Assert.Equal(-lane, s.Player.ActuMove);
		// Three right presses go from -lane to 0 to lane, and the third is held at lane.
		for (var i = 0; i < 3; i++)
		{
			Input.PressKey("right");
			Engine.Frame();
		}
		Assert.Equal(lane, s.Player.ActuMove);
		// A tap at x 1000 is on the right, so it too is held in the outer right lane.
		Input.PressMouse(new Vector3(1000, 500, 0));
		Engine.Frame();
		Assert.Equal(lane, s.Player.ActuMove);
	}

	[Fact]
	public void GeneratorSpawnsBlocksBombsAndPowerUpsNeverInTheSameLaneTwice()
	{
		// Seeded so the 2000 frames spawn the same sequence on every run.
		UnityEngine.Random.InitState(1);
		var s = Launch();
		s.GeneratorObject.SetActive(true);
		var kinds = new HashSet<string>();
		var lanes = new HashSet<float>();
		// NaN equals no position, so the first spawn always passes the lane check.
		var last = float.NaN;
		for (var i = 0; i < 2000; i++)
		{
			Engine.Frame(0.1f);
			Assert.InRange(s.Generator.Interval, 0.5f, 1);
			foreach (var tag in new[] { "ToExplode", "Bomb", "PowerUp" })
				foreach (var spawned in GameObject.FindGameObjectsWithTag(tag))
				{
					Assert.NotEqual(last, spawned.transform.position.x);
					lanes.Add(last = spawned.transform.position.x);
					kinds.Add(tag);
					// Each spawn is destroyed once counted, so later frames find only new spawns
					// and consecutive spawns are compared in order.
					Object.Destroy(spawned);
				}
		}
		Assert.Equal(3, kinds.Count);
		// All three tags and exactly three distinct x positions must appear.
		Assert.Equal(3, lanes.Count);
	}

	[Fact]
	public void BlocksLandingOnTheAnvilAndStackScoreAndTheFloorEndsTheGame()
	{
		var s = Launch();
		var speed = s.Manager.TSCount;
		var first = Spawn(s.BlockPrefab);
		s.Land(first);
		Assert.Equal("Object", first.tag);
		Assert.Same(s.Manager.FallSound, s.Manager.MusicAudio.played);
		var second = Spawn(s.BlockPrefab);
		s.Land(second);
		Assert.Same(second, s.Manager.Last);
		Assert.Equal(2, s.Manager.Score);
		Assert.Equal(2, s.Manager.Count);
		Assert.True(s.Manager.TSCount > speed);
		// The stored HighScore of 2 and its text are checked only after one more frame.
		Engine.Frame();
		Assert.Equal(2, CyreroPrefs.GetInt("HighScore"));
		Assert.Equal("2", s.Manager.HighScoreText.text);
		Assert.False(s.Manager.isGameOver);
		// A third block touching the floor ends the game.
		s.Touch(Spawn(s.BlockPrefab), s.Floor, s.Floor.transform.position);
		Assert.True(s.Manager.isGameOver);
	}

	[Fact]
	public void ABlockJoinsTheStackOnlyFromAboveItsTop()
	{
		var s = Launch();
		var top = Spawn(s.BlockPrefab);
		s.Land(top);
		var at = top.transform.position;
		// Neither a contact 2 right and 1 up from the top's position nor one at y 11 is expected
		// to join the stack.
		s.Touch(Spawn(s.BlockPrefab), top, at + new Vector3(2, 1, 0));
		s.Touch(Spawn(s.BlockPrefab), top, new Vector3(at.x, 11, 0));
		var below = Spawn(s.BlockPrefab);
		// A contact at the top's own position does not stack either: the score stays at 1 from the
		// first landing, and this block is expected on layer 8.
		s.Touch(below, top, at);
		Assert.Equal(1, s.Manager.Score);
		Assert.Equal(8, below.layer);
	}

	[Fact]
	public void HelperCollectsAStackOfTwoAndPaysTenMoreEachTime()
	{
		PlayerPrefs.SetInt("Info", 1);
		var s = Launch();
		// Expected Money after each run: payouts of 15 and then 25, then 15 again because
		// ResetMoney runs before the third pair.
		int[] paid = { 15, 40, 55 };
		for (var run = 0; run < 3; run++)
		{
			if (run == 2) s.Helper.ResetMoney();
			s.Land(Spawn(s.BlockPrefab));
			s.Land(Spawn(s.BlockPrefab));
			// One Frame(0.2f) is enough for the helper to take the two-block stack, leaving Count
			// at 0 and no object tagged Object.
			Engine.Frame(0.2f);
			Assert.Equal(paid[run], Money);
			Assert.Equal(0, s.Manager.Count);
			Assert.Empty(GameObject.FindGameObjectsWithTag("Object"));
			Engine.Frames(1);
		}
		Assert.Equal("+5", s.Helper.AddText.text);
		Assert.Equal("MoneyGet", s.Bag.MoneyObject.GetComponent<Animator>().playing);
	}

	[Fact]
	public void BombOnTheFloorOnlyExplodesAndOnTheStackEndsTheGame()
	{
		var s = Launch();
		var block = Spawn(s.BlockPrefab);
		s.Land(block);
		var bomb = Spawn(s.BombPrefab);
		s.Touch(bomb, s.Floor, s.Floor.transform.position);
		Engine.Frame();
		// bomb == null checks that the bomb was destroyed after bursting on the floor.
		Assert.True(bomb == null);
		Assert.Same(s.Manager.BombSound, s.Manager.MusicAudio.played);
		Assert.False(s.Manager.isGameOver);
		// The stacked block gets an upward velocity from the burst, while the game goes on.
		Assert.True(block.GetComponent<Rigidbody2D>().velocity.y > 0);
		// A bomb landing on the stack plays PlayerExplosion and ends the game.
		s.Land(Spawn(s.BombPrefab));
		Assert.Same(s.Manager.PlayerExplosion, s.Manager.MusicAudio.played);
		Assert.True(s.Manager.isGameOver);
	}

	[Fact]
	public void PowerUpsOnTheStackGiveTheirEffectAndOnTheFloorOnlyBurst()
	{
		var s = Launch();
		var burst = Spawn(s.PowerUpPrefabs[2]);
		s.Touch(burst, s.Floor, s.Floor.transform.position);
		Engine.Frame();
		Assert.True(burst == null);
		Assert.Equal(0, Money);
		// Landing power-ups 0 to 3 together is expected to give slow motion at timeScale 0.75, a
		// MagicFloor tag, 50 money and 15 points.
		for (var i = 0; i < 4; i++) s.Land(Spawn(s.PowerUpPrefabs[i]));
		Assert.True(s.Powerups.isSloMo);
		Assert.Equal(0.75f, Time.timeScale);
		Assert.Equal("MagicFloor", s.Floor.tag);
		Assert.Equal(50, Money);
		Assert.Equal(15, s.Manager.Score);
		Assert.Same(s.Manager.PickupCollect, s.Manager.MusicAudio.played);
		var block = Spawn(s.BlockPrefab);
		s.Land(block);
		var clear = Spawn(s.PowerUpPrefabs[0]);
		// FunctionUp is overridden to 4, the effect that empties the stack: Count drops to 0 and
		// the stacked block is marked Rem.
		clear.GetComponent<PowerUpsScript>().FunctionUp = 4;
		s.Land(clear);
		Assert.Equal(0, s.Manager.Count);
		Assert.True(block.GetComponent<ObjectScript>().Rem);
	}

	[Fact]
	public void PowerUpTimersRunOutAfterFifteenSeconds()
	{
		var s = Launch();
		// SendMessage starts an effect directly; MagicFloor is still on after 14 and gone after
		// 0.5 more.
		s.Powerups.SendMessage("MagicFloor");
		Engine.Frames(14, 0.1f);
		Assert.Equal("MagicFloor", s.Floor.tag);
		Engine.Frames(0.5f, 0.1f);
		Assert.Equal("Floor", s.Floor.tag);
		s.Powerups.SendMessage("SloMo");
		Engine.Frames(9, 0.1f);
		// A repeated SloMo at 9 keeps it on past the first call's end: still on at 18, off within
		// 3 more, with music pitch back at 1.
		s.Powerups.SendMessage("SloMo");
		Engine.Frames(9, 0.1f);
		Assert.True(s.Powerups.isSloMo);
		Engine.Frames(3, 0.1f);
		Assert.False(s.Powerups.isSloMo);
		Assert.Equal(1, s.Manager.MusicAudio.pitch);
	}

	[Fact]
	public void GameOverCountsDownRevivesOnceAndRestarts()
	{
		var s = Launch();
		var block = Spawn(s.BlockPrefab);
		s.Land(block);
		s.Manager.GameOver();
		// Game over sets gravityScale -5 on the stacked block, so it rises.
		Assert.Equal(-5, block.GetComponent<Rigidbody2D>().gravityScale);
		Engine.Frames(4);
		// AdSlider is near 0.2 after 4, and EndOfEndObject appears only between 4 and 5.5.
		Assert.InRange(s.Manager.AdSlider.value, 0.17f, 0.23f);
		Assert.False(s.Manager.EndOfEndObject.activeSelf);
		Engine.Frames(1.5f);
		Assert.True(s.Manager.EndOfEndObject.activeSelf);
		s.Manager.Revive();
		Engine.Frames(3);
		Assert.False(s.Manager.EndOfEnd);
		Assert.True(s.Manager.GeneratorScript.enabled);
		// After one revive, the next GameOver sets EndOfEnd at once while EndGame stays false.
		s.Manager.GameOver();
		Assert.True(s.Manager.EndOfEnd);
		Assert.False(s.Manager.EndGame);
		UnityEngine.Random.InitState(2);
		// With the seed fixed, 100 restarts reset Score and ReviveCount and show between 15 and 35
		// ads.
		for (var i = 0; i < 100; i++) s.Manager.RestartRevive();
		Assert.Equal(0, s.Manager.Score);
		Assert.Equal(0, s.Manager.ReviveCount);
		Assert.InRange(Advertisement.shown, 15, 35);
		s.Manager.Menu();
		Assert.Equal(1, Application.levelLoads);
	}

	[Fact]
	public void FreeMoneyGiftShowsOnAGameOverAndPaysForAnAd()
	{
		var s = Launch();
		// ReviveCount 1 and freegift 0 are set around GameOver, so the AdGift popup appears on the
		// next frame.
		s.Manager.ReviveCount = 1;
		s.Manager.GameOver();
		s.Manager.freegift = 0;
		Engine.Frame();
		Assert.True(s.Gift.AdGift.activeSelf);
		s.Gift.Close();
		Engine.Frames(2);
		Assert.False(s.Gift.AdGift.activeSelf);
		// ShowAd pays 3000 and counts one ad; calling ShowedAdSmall directly adds 800 more.
		s.Gift.ShowAd();
		Assert.Equal(3000, Money);
		Assert.Equal(1, Advertisement.shown);
		s.Gift.ShowedAdSmall();
		Assert.Equal(3800, Money);
	}

	[Fact]
	public void FirstRunGivesOneOfEachBoostAndBothTapsStartIt()
	{
		var s = Launch();
		Assert.False(s.GeneratorObject.activeSelf);
		// On a first launch B4 is stocked at 1, and the generator waits until both TapLeft and
		// TapRight have counted.
		Assert.Equal(1, PlayerPrefs.GetInt("B4"));
		s.TapLeft.AddCount();
		Engine.Frame();
		Assert.False(s.GeneratorObject.activeSelf);
		s.TapRight.AddCount();
		Engine.Frame();
		Assert.True(s.GeneratorObject.activeSelf);
	}

	[Fact]
	public void LaterTheBoostPopupSpendsBoostsAndClosesWhenNoneIsLeft()
	{
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("B1", 1);
		PlayerPrefs.SetInt("B3", 2);
		var s = Launch();
		Assert.True(s.Boosts.BoostObject.activeSelf);
		Assert.False(s.GeneratorObject.activeSelf);
		// ClickBoost(i) spends B(i+1): index 0 takes B1 from 1 to 0, turns the floor magic and
		// disables its button.
		s.Boosts.ClickBoost(0);
		Assert.Equal(0, PlayerPrefs.GetInt("B1"));
		Assert.Equal("MagicFloor", s.Floor.tag);
		Assert.False(s.Boosts.BoostButton[0].interactable);
		// Index 2 takes B3 from 2 to 1, and the popup stays open while a boost is left; the second
		// spend to 0 closes it and starts the generator and player.
		s.Boosts.ClickBoost(2);
		Assert.Equal(1, PlayerPrefs.GetInt("B3"));
		Assert.True(s.Powerups.isSloMo);
		Assert.True(s.Boosts.BoostObject.activeSelf);
		s.Boosts.ClickBoost(2);
		Assert.False(s.Boosts.BoostObject.activeSelf);
		Assert.True(s.GeneratorObject.activeSelf);
		Assert.True(s.Player.enabled);
	}

	[Fact]
	public void TipAtScoreFiveStopsTheGameUntilTwoClicks()
	{
		var s = Launch();
		var falling = Spawn(s.BlockPrefab);
		var bomb = Spawn(s.BombPrefab);
		// Score 5 and two frames bring up the tip: Manager and Generator stop, the falling block
		// is marked Rem and the bomb is destroyed.
		s.Manager.Score = 5;
		Engine.Frame();
		Engine.Frame();
		Assert.True(s.Info.image.activeSelf);
		Assert.False(s.Manager.enabled);
		Assert.False(s.Generator.enabled);
		Assert.True(falling.GetComponent<ObjectScript>().Rem);
		Assert.True(bomb == null);
		// The first click leaves the game stopped; only the second restarts Manager and Generator.
		s.Info.Clicked();
		Assert.False(s.Manager.enabled);
		s.Info.Clicked();
		Assert.True(s.Manager.enabled);
		Assert.True(s.Generator.enabled);
	}

	[Fact]
	public void EachRunPicksWeatherAndFromTheSecondABackground()
	{
		// With seed 5, 60 WeatherGen calls cover rain, snow and neither.
		UnityEngine.Random.InitState(5);
		var s = Launch();
		var rain = s.Rain;
		// BGAnim is off after the first run and on once WeatherGen has been called again.
		Assert.False(rain.BGAnim);
		var weathers = new HashSet<int>();
		for (var i = 0; i < 60; i++)
		{
			rain.WeatherGen();
			weathers.Add(rain.isRaining ? 0 : rain.isSnowing ? 1 : 2);
			// Each call must leave exactly one of Components active, the one at BGN, and never
			// snow with BGN 2.
			Assert.False(rain.BGN == 2 && rain.isSnowing);
			Assert.True(rain.Components[rain.BGN].activeSelf);
			Assert.Single(rain.Components, c => c.activeSelf);
		}
		Assert.Equal(3, weathers.Count);
		Assert.True(rain.BGAnim);
		Engine.Frames(5, 0.1f);
		Assert.Same(rain.Backgrounds[rain.BGN], rain.BackgroundObject.sprite);
		// After 5 the sprite matches BGN, and the sun's x scale is 0.7 for BGN 1, 1.23 for BGN 2
		// and 0.85 otherwise.
		Assert.Equal(rain.BGN == 1 ? 0.7f : rain.BGN == 2 ? 1.23f : 0.85f, rain.Sun.transform.localScale.x, 2);
		var night = new Sprite();
		Resources.Register("Night", night);
		// GetBG(2) is expected to load the sprite registered under BGNames[2], here Night.
		rain.BGNames = new[] { "Day", "Evening", "Night" };
		Assert.Same(night, rain.GetBG(2));
	}
}
