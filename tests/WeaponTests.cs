/*
 * Checks weapons in the race scene: the held gun and its shoot bar, rocket stock per level and
 * rocket launches.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : SceneTest
{
	[Fact]
	public void HeldGunFiresAndEmptiesTheBarWhichRefillsHalfASecondAfterRelease()
	{
		Load("Level1");
		var bar = Get<Image>("ShootBar");
		var button = Get<Button>("ShootButton");
		Call("GameManager", "OnShootBtnDown");
		Run("wait 1");
		// One second is 60 frames with one shot each, and the bar drops to about 0.7.
		Assert.Equal(60, Count("Weapon 0 fired"));
		Assert.InRange(bar.fillAmount, 0.69f, 0.71f);
		Run("wait 2.5");
		Assert.Equal(0, bar.fillAmount);
		Assert.False(button.enabled);
		Call("GameManager", "OnShootBtnUp");
		Run("wait 0.5");
		Assert.Equal(0, bar.fillAmount);
		Run("wait 1");
		// The bar stays empty for half a second after release, then stands near 0.15 one second
		// later.
		Assert.InRange(bar.fillAmount, 0.14f, 0.16f);
		Assert.False(button.enabled);
		Run("wait 6");
		Assert.True(button.enabled);
	}

	[Theory]
	[InlineData("Level1", 5)]
	[InlineData("Level2", 1)]
	[InlineData("Level3", 1)]
	[InlineData("Level4", 3)]
	public void RocketStockIsSetPerLevel(string level, int stock)
	{
		Load(level);
		PlayerPrefs.SetInt("RocketRemain", 3);
		Call("GameManager", "RocketManager");
		// Calling RocketManager replaces the stored 3 with the level's stock.
		Assert.Equal(stock, PlayerPrefs.GetInt("RocketRemain"));
	}

	[Fact]
	public void LaunchFiresARocketAndHidesTheButtonAtZero()
	{
		Load("Level1");
		Call("GameManager", "RocketManager");
		Call("GameManager", "LaunchRocket");
		Frame();
		Assert.Equal(1, Count("Weapon 1 fired"));
		Assert.Equal(4, PlayerPrefs.GetInt("RocketRemain"));
		Assert.True(Find("RocketButton").activeSelf);
		PlayerPrefs.SetInt("RocketRemain", 1);
		Call("GameManager", "LaunchRocket");
		// The second launch at zero must not take the count below zero.
		Call("GameManager", "LaunchRocket");
		Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("RocketRemain"));
		Assert.False(Find("RocketButton").activeSelf);
	}
}
