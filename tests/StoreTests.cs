/*
 * Covers buying with in-game money, store purchases, interstitial ads and the daily gift. Gift
 * sets up an ActualDate with FirstTime set, a saved streak, a last visit date and every object it
 * touches. It then runs one frame, so the gift is worked out before the checks.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
	[Fact]
	public void ShopSellsTenBoostsForTenThousandThatReachTheBoostPopup()
	{
		var shop = new GameObject("Shop").AddComponent<ShopBuy>();
		var boosts = new GameObject("Boosts").AddComponent<BoostSelect>();
		boosts.BoostCounter = new Text[4];
		for (var i = 0; i < 4; i++) boosts.BoostCounter[i] = new GameObject("Counter").AddComponent<Text>();
		boosts.DontShow = true;
		CyreroPrefs.SetInt("Money", 10000);
		// BuyPickup(2) needs more than 10000: at exactly 10000 nothing is spent and
		// NotEnyoughMoney is logged; at 10001 it costs 10000 and shows 10 in BoostCounter[1] after
		// a frame.
		shop.BuyPickup(2);
		Assert.Equal(10000, CyreroPrefs.GetInt("Money"));
		Assert.Contains("NotEnyoughMoney", Debug.logged);
		CyreroPrefs.SetInt("Money", 10001);
		shop.BuyPickup(2);
		Engine.Frame();
		Assert.Equal(1, CyreroPrefs.GetInt("Money"));
		Assert.Equal("10", boosts.BoostCounter[1].text);
	}

	[Fact]
	public void PurchasesUnlockSkinsRemoveAdsAndAddGold()
	{
		var store = new GameObject("Store").AddComponent<SiSzarpDoJs>();
		store.skins = new[] { new GameObject("Skin2").AddComponent<Skin>(), new GameObject("Skin3").AddComponent<Skin>() };
		// unlocked(3) unlocks the second entry of skins and saves unlocked3; the four gold calls
		// add 165000 in total.
		store.unlocked(3);
		Assert.Equal(1, store.skins[1].unlocked);
		Assert.Equal(1, CyreroPrefs.GetInt("unlocked3"));
		store.gold(1);
		store.gold(2);
		store.gold(3);
		store.gold(4);
		Assert.Equal(165000, CyreroPrefs.GetInt("Money"));
		// After removeads, ShowAd no longer shows an ad, the same as with RemovedAds set to 1
		// directly.
		store.removeads();
		SimpleAd.ShowAd();
		Assert.Equal(0, Advertisement.shown);
	}

	[Fact]
	public void InterstitialShowsUnlessAdsWereRemoved()
	{
		SimpleAd.ShowAd();
		Assert.Equal(1, Advertisement.shown);
		PlayerPrefs.SetInt("RemovedAds", 1);
		SimpleAd.ShowAd();
		Assert.Equal(1, Advertisement.shown);
	}

	static ActualDate Gift(int daycounter, int lastday, int lastmonth)
	{
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("daycounter", daycounter);
		PlayerPrefs.SetFloat("lastday", lastday);
		PlayerPrefs.SetFloat("lastmonth", lastmonth);
		var gift = Make<ActualDate>();
		gift.ActualGiftText = Make<Text>();
		gift.NextGiftText = Make<Text>();
		gift.GiftObject = new GameObject("Gift");
		gift.GiftObject.SetActive(false);
		gift.bools = new bool[3];
		gift.GiftFade = new GameObject("GiftFade");
		gift.GiftButton = Make<Image>().gameObject;
		gift.GiftAnimer = Make<Image>().gameObject;
		gift.ToInstaGift = new GameObject("ToInstaGift");
		gift.Explo = new GameObject("Explo");
		Engine.Frame();
		return gift;
	}

	[Fact]
	public void NextDayVisitDoublesTheGiftPaidOnce()
	{
		// The expected texts fit 50 per counter step: a visit the day after with counter 2 doubles
		// it to 4, paying 200, and a second PresentAddMoney pays nothing.
		var gift = Gift(2, DateTime.Now.Day - 1, DateTime.Now.Month);
		Assert.Equal(4, gift.daycounter);
		Assert.Equal("200$", gift.ActualGiftText.text);
		Assert.True(gift.GiftObject.activeSelf);
		gift.PresentAddMoney();
		gift.PresentAddMoney();
		Assert.Equal(200, Money);
	}

	[Fact]
	public void DailyGiftStopsAt3200AndABrokenStreakStartsAgain()
	{
		// A counter of 64 stays at 64, paying 3200 and showing the maximum.
		var capped = Gift(64, DateTime.Now.Day - 1, DateTime.Now.Month);
		Assert.Equal(64, capped.daycounter);
		Assert.Equal("3200$", capped.ActualGiftText.text);
		Assert.Equal("MAXIMUM: 3200$", capped.NextGiftText.text);
		// A last visit two days ago resets the counter to 1 and sets PresentLaunch.
		var skipped = Gift(8, DateTime.Now.Day - 2, DateTime.Now.Month);
		Assert.Equal(1, skipped.daycounter);
		Assert.True(skipped.PresentLaunch);
		// On the first of a month the next-month case below is not run.
		if (DateTime.Now.Day == 1) return;
		// Month % 12 + 1 is next month, with 12 giving 1; a date a month ahead breaks the streak
		// back to 1, which pays 50 and announces 100 for tomorrow.
		var broken = Gift(8, DateTime.Now.Day - 1, DateTime.Now.Month % 12 + 1);
		Assert.Equal(1, broken.daycounter);
		Assert.Equal("TOMORROW: 100$", broken.NextGiftText.text);
		broken.PresentAddMoney();
		Engine.Frame();
		broken.PresentAddMoney();
		Assert.Equal(50, Money);
	}
}
