/*
 * Checks the shop: the direction its panels are flung, the menu's hand hint, cash packs, rewarded
 * revives and a store purchase. Buy is called on InAppScreen even while that screen is off, which
 * the host's object lookup allows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	[Fact]
	public void ShopPanelsAreFlungLeftThenRight()
	{
		Load("Level1");
		var panel = Get<ScrollRect>("InAppPanel");
		foreach (var x in new[] { -3000, 3000, -3000 })
		{
			Call("GameManager", "OpenInAppInGamePlay");
			Assert.Equal(x, panel.velocity.x);
			Run("key Escape");
		}
		Load("Menu");
		Assert.Equal(-3000, Get<ScrollRect>("MenuShopPanel").velocity.x);
	}

	[Fact]
	public void HandHintHidesAfterItsTime()
	{
		Load("Menu");
		Run("wait 2.9");
		// The hint hides between 2.9 s and 3.1 s.
		Assert.True(Find("HandHint").activeSelf);
		Run("wait 0.2");
		Assert.False(Find("HandHint").activeSelf);
	}

	[Theory]
	[InlineData("slowmotionspack5", 3000, 5, 0)]
	[InlineData("slowmotionspack10", 5000, 10, 0)]
	[InlineData("slowmotionspack25", 10000, 25, 0)]
	[InlineData("boostpack10", 10000, 0, 10)]
	[InlineData("boostpack25", 20000, 0, 25)]
	[InlineData("boostandslowmotionspack", 50000, 30, 30)]
	public void CashPackNeedsItsPriceThenAddsPickups(string pack, int price, int slow, int boost)
	{
		Load("Level1");
		Call("GameManager", "OpenInAppInGamePlay");
		PlayerPrefs.SetInt("TOTAL_CASH", price - 1);
		Call("InAppScreen", "Buy", pack);
		// One short of the price buys nothing: cash and pickups stay as they were, and the shop
		// stays open.
		Assert.Equal(price - 1, PlayerPrefs.GetInt("TOTAL_CASH"));
		Assert.Equal(0, PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS") + PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS"));
		AssertScreen("InAppScreen");
		PlayerPrefs.SetInt("TOTAL_CASH", price + 7);
		Call("InAppScreen", "Buy", pack);
		// With seven over the price, exactly the price is taken and the shop closes to the play
		// screen.
		Assert.Equal(7, PlayerPrefs.GetInt("TOTAL_CASH"));
		Assert.Equal(slow, PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS"));
		Assert.Equal(boost, PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS"));
		AssertScreen("PlayScreen");
	}

	[Fact]
	public void RewardedVideoPaysAndClosesTheReviveDialog()
	{
		Load("Level1");
		PlayerPrefs.SetInt("TOTAL_CASH", 100);
		Call("InAppScreen", "Buy", "revives");
		Assert.Equal(1, Count("Rewarded video shown"));
		// The ad stub plays the video to its end, so the reward adds 3000 to the 100 stored.
		Assert.Equal(3100, PlayerPrefs.GetInt("TOTAL_CASH"));
		Assert.False(Find("ReviveInappDialog").activeSelf);
	}

	[Fact]
	public void StorePurchaseCountsOnlyWhenPaid()
	{
		Load("Menu");
		Call("Shop", "Buy", "noads");
		// The store stub answers unpaid until AnswersPaid is set.
		Assert.Equal(1, Count("Purchase of noads not paid"));
		Assert.Equal(0, PlayerPrefs.GetInt("CAN_SHOW_ADS"));
		StoreBilling.AnswersPaid = true;
		Call("Shop", "Buy", "noads");
		Assert.Equal(1, PlayerPrefs.GetInt("CAN_SHOW_ADS"));
	}
}
