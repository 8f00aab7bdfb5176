/*
 * Builds one gameplay scene entirely in code: the constructor creates each GameObject, adds its
 * components and assigns the fields that link them, all before any Engine.Frame call runs a Start
 * or Update. Templates for blocks, bombs, power-ups and effects are made inactive, so tag searches
 * and frames pass over them, and are handed to Generator and other scripts by reference. Land and
 * Touch let a driver stand in for the physics by moving a falling object into place and sending it
 * a collision.
 */
using UnityEngine;
using UnityEngine.UI;

// The gameplay objects of the "Game" scene, made as code and wired as the Inspector would.
public class GameScene
{
	public GameObject PlayerObject, Anvil, Floor, GeneratorObject, HelperObject, BlockPrefab, BombPrefab;
	/// <summary>
	/// Four templates; the constructor sets each one's PowerUpsScript.FunctionUp to its own index,
	/// 0 to 3, and passes this same array to Generator.
	/// </summary>
	public GameObject[] PowerUpPrefabs = new GameObject[4];
	public Manager Manager;
	public Player Player;
	public PowerupsManager Powerups;
	public FreeMoneyAd Gift;
	public Generator Generator;
	public Helper Helper;
	public Bag Bag;
	public BoostSelect Boosts;
	public FirstTimeTut Tutorial;
	public TapStart TapLeft, TapRight;
	public Info Info;
	public RainController Rain;

	public GameScene()
	{
		// Tagged MainCamera so Camera.main finds it; with orthographicSize 10 on the 1080x1920
		// screen, the stub's ScreenToWorldPoint maps the view to y from -10 to 10 and x from
		// -5.625 to 5.625, so a press at screen x 0 lands at world x -5.625.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>().orthographicSize = 10;
		var popup = new GameObject("Boosts");

		PlayerObject = new GameObject("Player");
		PlayerObject.transform.position = new Vector2(0, -7);
		Manager = PlayerObject.AddComponent<Manager>();
		Player = PlayerObject.AddComponent<Player>();
		Powerups = PlayerObject.AddComponent<PowerupsManager>();
		PlayerObject.AddComponent<FreezeObjects>();
		Gift = PlayerObject.AddComponent<FreeMoneyAd>();
		PlayerObject.AddComponent<MoneyAd>();
		Gift.AdGift = Inactive("AdGift");

		Anvil = new GameObject("Anvil") { tag = "Anvil" };
		Anvil.AddComponent<Collider2D>();
		// SetParent keeps the anvil's world origin, then the local offset takes over: with the
		// player at (0,-7) the anvil sits at world (0,-6) and follows the player from then on.
		Anvil.transform.SetParent(PlayerObject.transform);
		Anvil.transform.localPosition = new Vector2(0, 1);
		Floor = new GameObject("Floor") { tag = "Floor" };
		Floor.AddComponent<Collider2D>();
		Floor.transform.position = new Vector2(0, -9);

		Player.Elements = new GameObject("PlayerElements");
		Player.Elements.AddComponent<Animator>();
		Player.ManagerScript = Manager;

		// One inactive effect object is shared: every block's FloorEffect and each power-up's
		// Effect reference this same instance.
		var effect = Inactive("Effect");
		// Tagged ToExplode, the tag the driver searches for falling blocks; this template itself
		// is skipped by that search because it is inactive.
		BlockPrefab = Inactive("Block", "ToExplode");
		var block = BlockPrefab.AddComponent<ObjectScript>();
		BlockPrefab.AddComponent<Rigidbody2D>();
		BlockPrefab.AddComponent<Collider2D>();
		BlockPrefab.AddComponent<TrailRenderer>();
		block.Shadow = Inactive("Shadow");
		block.Shadow.AddComponent<ObjectShadow>().Parent = BlockPrefab;
		block.FloorEffect = effect;
		var explosion = Inactive("Explosion");
		explosion.AddComponent<Explosion>();
		BombPrefab = Inactive("Bomb", "Bomb");
		BombPrefab.AddComponent<Bomb>().ExplosionEffect = explosion;
		BombPrefab.AddComponent<Rigidbody2D>();
		BombPrefab.AddComponent<Collider2D>();
		for (var i = 0; i < 4; i++)
		{
			PowerUpPrefabs[i] = Inactive("PowerUp" + i, "PowerUp");
			var up = PowerUpPrefabs[i].AddComponent<PowerUpsScript>();
			up.FunctionUp = i;
			up.Effect = effect;
			PowerUpPrefabs[i].AddComponent<Rigidbody2D>();
			PowerUpPrefabs[i].AddComponent<Collider2D>();
		}

		GeneratorObject = new GameObject("Generator");
		GeneratorObject.transform.position = new Vector2(0, 18);
		Generator = GeneratorObject.AddComponent<Generator>();
		Generator.Objects = new[] { BlockPrefab };
		Generator.Bomb = BombPrefab;
		Generator.PowerUps = PowerUpPrefabs;
		Generator.InstaPositions = new[] { new Vector2(0, 18), new Vector2(0, 18), new Vector2(0, 18) };

		HelperObject = new GameObject("Helper");
		Helper = HelperObject.AddComponent<Helper>();
		Helper.PlayerManager = Manager;
		Helper.PlayerScript = Player;
		Helper.AddText = Ui<Text>("AddText");
		Helper.Bag = new GameObject("Bag");
		Bag = Helper.Bag.AddComponent<Bag>();
		Helper.Bag.AddComponent<Image>();
		Bag.MoneyBG = new GameObject("MoneyBG");
		Bag.Hand = new GameObject("Hand");
		Bag.HandPick = new GameObject("HandPick");
		Bag.MoneyObject = new GameObject("MoneyObject");
		Bag.MoneyObject.AddComponent<Animator>();
		Helper.Bag.transform.SetParent(Bag.Hand.transform);

		Manager.ScoreText = Ui<TextMesh>("ScoreText");
		Manager.HighScoreText = Ui<TextMesh>("HighScoreText");
		Manager.HelperObject = HelperObject;
		Manager.HelperPos = new Vector2(6, -4);
		Manager.HelperEndPos = new Vector2(14, -4);
		HelperObject.transform.position = Manager.HelperEndPos;
		Manager.PlayerScript = Player;
		Manager.GeneratorScript = Generator;
		Manager.EndObjects = Inactive("EndObjects");
		Manager.EndObject = new GameObject("EndPanel");
		Manager.EndOfEndObject = Inactive("FinalPanel");
		Manager.AdSlider = Ui<Slider>("AdSlider");
		Manager.onces = new bool[6];
		Manager.EndScore = Ui<Text>("EndScore");
		Manager.EndHighScore = Ui<Text>("EndHighScore");
		Manager.FadeOver = Fade("FadeOver", 0.7f);
		Manager.MoneyText = Ui<Text>("MoneyText");
		Manager.MainAudio = Ui<AudioSource>("MainAudio");
		Manager.MusicAudio = Ui<AudioSource>("MusicAudio");
		Manager.MenuMusic = Ui<AudioSource>("MenuMusic");
		Manager.GameOverSound = Clip("GameOver");
		Manager.ClickSound = Clip("Click");
		Manager.FallSound = Clip("Fall");
		Manager.MoveSound = Clip("Move");
		Manager.BombSound = Clip("Bomb");
		Manager.PlayerExplosion = Clip("PlayerExplosion");
		Manager.PickupCollect = Clip("PickupCollect");
		Manager.Fade = Fade("Fade", 1);

		Powerups.ManagerScript = Manager;
		Powerups.Timer = new float[2];
		Powerups.Floor = Floor;
		Powerups.TimerText = Ui<Text>("TimerText");
		Powerups.TimerObject = new GameObject("Timer");
		Powerups.TimerImage = Ui<Image>("TimerImage");
		Powerups.FloorImage = new Sprite();
		Powerups.SlomoImage = new Sprite();
		// Powerups gets the same AudioSource objects as Manager, so a volume or pitch set by
		// either is what the other plays with.
		Powerups.MusicAudio = Manager.MusicAudio;
		Powerups.MainAudio = Manager.MainAudio;
		Powerups.MagicFloorImage = Ui<SpriteRenderer>("MagicFloor");

		Boosts = popup.AddComponent<BoostSelect>();
		Boosts.BoostObject = new GameObject("BoostPopup");
		Boosts.BoostCounter = new Text[4];
		Boosts.BoostButton = new Button[4];
		for (var i = 0; i < 4; i++)
		{
			Boosts.BoostCounter[i] = Ui<Text>("BoostCounter" + i);
			Boosts.BoostButton[i] = Ui<Button>("BoostButton" + i);
		}
		Boosts.PMS = Powerups;
		Boosts.Generator = GeneratorObject;
		Boosts.PlayerScript = Player;
		Boosts.BoostFade = Fade("BoostFade", 0.5f);
		Manager.PickupsSelect = popup;

		// Each tap area is a half-alpha Fade object with a TapStart; the two point at each other
		// and at the generator, and both start inactive, so Engine.Frame does not update them
		// until something activates them.
		TapLeft = Fade("TapLeft", 0.5f).AddComponent<TapStart>();
		TapRight = Fade("TapRight", 0.5f).AddComponent<TapStart>();
		TapLeft.OtherTap = TapRight;
		TapRight.OtherTap = TapLeft;
		TapLeft.Generator = TapRight.Generator = GeneratorObject;
		TapLeft.gameObject.SetActive(false);
		TapRight.gameObject.SetActive(false);
		Tutorial = new GameObject("Tutorial").AddComponent<FirstTimeTut>();
		Tutorial.Generator = GeneratorObject;
		Tutorial.FadeLeft = TapLeft.gameObject;
		Tutorial.FadeRight = TapRight.gameObject;
		Tutorial.BoostScript = Boosts;

		Info = new GameObject("Info").AddComponent<Info>();
		Info.manager = Manager;
		Info.generator = Generator;
		Info.image = Ui<Image>("Tip").gameObject;

		Rain = new GameObject("Weather").AddComponent<RainController>();
		Rain.RainEffect = Inactive("RainEffect");
		Rain.SnowEffect = Inactive("SnowEffect");
		Rain.EffectRain = Ui<SpriteRenderer>("EffectRain").gameObject;
		Rain.EffectSnow = Ui<SpriteRenderer>("EffectSnow").gameObject;
		Rain.RainSound = new GameObject("RainSound");
		Rain.BackgroundObject = Ui<SpriteRenderer>("Background");
		Rain.AnimBG = Ui<SpriteRenderer>("AnimBackground");
		Rain.Sun = new GameObject("Sun");
		Rain.Backgrounds = new[] { new Sprite(), new Sprite(), new Sprite() };
		Rain.Snows = new[] { new Sprite(), new Sprite(), new Sprite() };
		Rain.Rains = new[] { new Sprite(), new Sprite(), new Sprite() };
		Rain.Components = new[] { new GameObject("Day"), Inactive("Evening"), Inactive("Night") };
		Manager.RainScript = Rain;
	}

	/// <summary>
	/// Targets Manager.Last unless it is null or destroyed (the stub's == treats destroyed as
	/// null), else the anvil, one unit above it. With nothing landed yet, the anvil at (0,-6) gives
	/// a position of (0,-5) and a contact at (0,-5.5).
	/// </summary>
	public void Land(GameObject falling)
	{
		var target = Manager.Last != null ? Manager.Last : Anvil;
		Touch(falling, target, target.transform.position + new Vector3(0, 1, 0));
	}

	/// <summary>
	/// The position is set before the message so receiving scripts see the object in place; only
	/// falling gets OnCollisionEnter2D, with target as the other object and the contact half a unit
	/// below at.
	/// </summary>
	public void Touch(GameObject falling, GameObject target, Vector3 at)
	{
		falling.transform.position = at;
		Engine.Collide(falling, target, at - new Vector3(0, 0.5f, 0));
	}

	static GameObject Inactive(string name, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Each call creates its own object, named after the field it fills, holding one component of
	/// type T.
	/// </summary>
	static T Ui<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// Black StartColor at the given alpha, one Onces flag and a disabled Image; the GameObject is
	/// returned so callers can add more, as the tap areas do.
	/// </summary>
	static GameObject Fade(string name, float alpha)
	{
		var fade = Ui<Fade>(name);
		fade.Onces = new bool[1];
		fade.StartColor = new Color(0, 0, 0, alpha);
		fade.gameObject.AddComponent<Image>().enabled = false;
		return fade.gameObject;
	}
}
