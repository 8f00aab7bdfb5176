/*
 * Checks skin selection, unlocking and how the player is dressed. Drag presses the mouse, holds
 * for 1, drags to a new x and releases, running a frame after each of the last two steps. The
 * selector test builds three skins 4 units apart under one parent, with a main camera of
 * orthographic size 10.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkinTests : SceneTest
{
	static void Drag(float fromX, float toX)
	{
		Input.PressMouse(new Vector3(fromX, 500, 0));
		Engine.Frames(1);
		Input.DragMouse(new Vector3(toX, 500, 0));
		Engine.Frame();
		Input.ReleaseMouse();
		Engine.Frame();
	}

	[Fact]
	public void DraggingCentersASkinThatBecomesActualWhenUnlocked()
	{
		CyreroPrefs.SetInt("unlocked1", 1);
		new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().orthographicSize = 10;
		var selector = Make<SkinSelector>("Selector");
		selector.Skins = selector.SkinsObject = new GameObject("Skins");
		selector.SkinsRb = selector.Skins.AddComponent<Rigidbody2D>();
		selector.SkinsCount = 3;
		var skins = new Skin[3];
		for (var i = 0; i < 3; i++)
		{
			skins[i] = Make<Skin>("Skin");
			skins[i].gameObject.AddComponent<Image>();
			skins[i].number = i;
			skins[i].cam = selector.gameObject;
			skins[i].transform.SetParent(selector.Skins.transform);
			// Local x values are -6, -2 and 2 for skins 0, 1 and 2.
			skins[i].transform.localPosition = new Vector2(4 * i - 6, 0);
		}
		selector.MaxLeftSkin = skins[0].gameObject;
		selector.MaxRightSkin = skins[2].gameObject;
		Engine.Frame();
		Assert.Equal(0, CyreroPrefs.GetInt("ActualSkin"));
		// Skin 1 is the only one marked unlocked; after this drag it is centered, saved as
		// ActualSkin and at about full scale, while skin 0 is at 0.5.
		Drag(540, 924);
		Assert.Equal(1, CyreroPrefs.GetInt("ActualSkin"));
		Assert.True(skins[1].transform.localScale.x > 0.95f);
		Assert.Equal(0.5f, skins[0].transform.localScale.x);
		Drag(540, 1080);
		// With the parent near x -2, skin 2 at local x 2 sits near world x 0; it is locked, so
		// ActualSkin stays 1 and its image shows alpha 0.4.
		Assert.InRange(selector.Skins.transform.position.x, -2.06f, -2);
		Assert.Equal(1, CyreroPrefs.GetInt("ActualSkin"));
		Assert.Equal(0.4f, skins[2].GetComponent<Image>().color.a);
	}

	[Fact]
	public void UnlockNeedsMoreMoneyThanTheCostAndALikeUnlocksSkinOne()
	{
		var skin = Make<Skin>();
		skin.number = 3;
		CyreroPrefs.SetInt("Money", 2000);
		// Unlock needs Money above 2000: 2000 does nothing, while 2001 unlocks skin 3 and leaves
		// 1.
		skin.Unlock();
		Assert.Equal(0, skin.unlocked);
		CyreroPrefs.SetInt("Money", 2001);
		skin.Unlock();
		Assert.Equal(1, skin.unlocked);
		Assert.Equal(1, Money);
		Assert.Equal(1, CyreroPrefs.GetInt("unlocked3"));
		var selector = Make<SkinSelector>();
		selector.likeSkin = Make<Skin>();
		// LikeUnlock opens a URL and unlocks likeSkin, saving unlocked1.
		selector.LikeUnlock();
		Assert.NotNull(Application.openedURL);
		Assert.Equal(1, selector.likeSkin.unlocked);
		Assert.Equal(1, CyreroPrefs.GetInt("unlocked1"));
	}

	[Fact]
	public void PlayerWearsTheActualSkinAndOnlySkinsFourAndFiveTheirCoat()
	{
		// Skins 4 and 5 show Coats[0] and Coats[1] with an opaque coat, and skin 2 hides the coat;
		// Hands sort at -2 only for skin 4.
		foreach (var skin in new[] { 4, 5, 2 })
		{
			CyreroPrefs.SetInt("ActualSkin", skin);
			var c = Make<SkinCahnger>();
			Sprite[] Sprites() => Enumerable.Range(0, 6).Select(_ => new Sprite()).ToArray();
			(c.Heads, c.Anvils, c.Bodys, c.Handss, c.LeftLegs, c.RightLegs, c.Coats) = (Sprites(), Sprites(), Sprites(), Sprites(), Sprites(), Sprites(), Sprites());
			(c.Coat, c.Head, c.Anvil, c.Body) = (Make<SpriteRenderer>(), Make<SpriteRenderer>(), Make<SpriteRenderer>(), Make<SpriteRenderer>());
			(c.Hands, c.LeftLeg, c.RightLeg) = (Make<SpriteRenderer>(), Make<SpriteRenderer>(), Make<SpriteRenderer>());
			Engine.Frame();
			Assert.Same(c.Heads[skin], c.Head.sprite);
			Assert.Same(c.Anvils[skin], c.Anvil.sprite);
			Assert.Same(c.RightLegs[skin], c.RightLeg.sprite);
			Assert.Equal(skin == 2 ? 0 : 1, c.Coat.color.a);
			Assert.Equal(skin == 4 ? -2 : 2, c.Hands.sortingOrder);
			if (skin != 2) Assert.Same(c.Coats[skin - 4], c.Coat.sprite);
		}
	}
}
