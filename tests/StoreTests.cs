using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
	[Fact]
	public void RewardedAdPaysThroughTheAdReceiver()
	{
		var player = new GameObject("Player");
		var gift = player.AddComponent<FreeMoneyAd>();
		player.AddComponent<MoneyAd>();
		gift.AdGift = new GameObject("AdGift");
		gift.Show();
		gift.ShowAd();
		Assert.Equal(3000, CyreroPrefs.GetInt("Money"));
		Assert.Equal(1, Advertisement.shown);
		Assert.False(gift.isScaling);
		gift.ShowedAdSmall();
		Assert.Equal(3800, CyreroPrefs.GetInt("Money"));
	}

	[Fact]
	public void ShopSellsTenBoostsForTenThousandThatReachTheBoostPopup()
	{
		var shop = new GameObject("Shop").AddComponent<ShopBuy>();
		var boosts = new GameObject("Boosts").AddComponent<BoostSelect>();
		boosts.BoostCounter = new Text[4];
		for (var i = 0; i < 4; i++) boosts.BoostCounter[i] = new GameObject("Counter").AddComponent<Text>();
		boosts.DontShow = true;
		CyreroPrefs.SetInt("Money", 10000);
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
		store.unlocked(3);
		Assert.Equal(1, store.skins[1].unlocked);
		Assert.Equal(1, CyreroPrefs.GetInt("unlocked3"));
		store.gold(1);
		store.gold(2);
		store.gold(3);
		store.gold(4);
		Assert.Equal(165000, CyreroPrefs.GetInt("Money"));
		SimpleAd.ShowAd();
		store.removeads();
		SimpleAd.ShowAd();
		Assert.Equal(1, Advertisement.shown);
	}
}
