/*
 * Checks effect scripts of the race scene through the host's commands and frames. It covers the
 * opponent's colours, lane-change speed per lap, the low-health beep volume, dust size and the
 * delayed switch-on of the next button.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void DriverGetsANewColourOnEachEnable()
	{
		Load("Level1");
		var seen = new HashSet<string>();
		for (int load = 0; load < 100; load++)
		{
			Program.Play("Level1");
			var driver = Find("OpponentDriver");
			var body = Get<SkinnedMeshRenderer>("OpponentDriver");
			var helmet = Get<SkinnedMeshRenderer>("OpponentHelmet");
			Material last = null;
			for (int i = 0; i < 4; i++)
			{
				Assert.NotNull(body.material);
				Assert.Same(body.material, helmet.material);
				// last starts null, so the first check of each load passes; after that, each
				// enable must pick a different material from the one before.
				Assert.NotSame(last, body.material);
				seen.Add(body.material.name);
				last = body.material;
				driver.SetActive(false);
				driver.SetActive(true);
			}
		}
		// A hundred loads must reach all six materials.
		Assert.Equal(6, seen.Count);
	}

	[Fact]
	public void LaneChangeSpeedRisesLapByLap()
	{
		Load("Level1");
		var lap = Get<LapCountManager>("PlayerCar");
		var lane = Get<LaneChanger>("PlayerCar");
		for (int n = 2; n <= 8; n++)
		{
			lap.CurrentLap = n;
			Frame();
			// Lap n expects 2.4 + (n - 2) × 0.1 to three places: lap 2 gives 2.4 and lap 8 gives
			// 3.0.
			Assert.Equal(2.4 + (n - 2) * 0.1, lane.LaneChangingSpeed, 3);
		}
	}

	[Fact]
	public void BeepIsQuietWhenPausedOrTimeStops()
	{
		Load("Level1");
		var beep = Get<LowHealthBeepManager>("Beep");
		beep.MinVolume = 0.2f;
		beep.MaxVolume = 0.9f;
		Frame();
		Assert.Equal(0.9f, beep.MyAudio.volume);
		Run("key Escape");
		Assert.Equal(0.2f, beep.MyAudio.volume);
		Run("key Escape");
		Time.timeScale = 0;
		Frame();
		Assert.Equal(0.2f, beep.MyAudio.volume);
	}

	[Fact]
	public void DustGrowsWithSpeedUpToItsCap()
	{
		Load("Level1");
		var path = Get<hoMove>("PlayerCar");
		var dust = Get<ParticleSystem>("Dust");
		path.speed = 50;
		Frame();
		Assert.Equal(1, dust.startSize);
		path.speed = 100;
		Frame();
		Assert.Equal(2, dust.startSize);
		path.speed = 150;
		Frame();
		Assert.Equal(2, dust.startSize);
	}

	[Fact]
	public void OtherObjectSwitchesOnAfterTheDelayAndStaysOffOnceDisabled()
	{
		Load("Level1");
		Call("GameManager", "ShowLevelCompleteObjects");
		// The call runs no frame, and the switch is due one second later, so the button is still
		// off at 0.9 s and on at 1.1 s.
		Run("wait 0.9");
		Assert.False(Find("NextButton").activeSelf);
		Run("wait 0.2");
		Assert.True(Find("NextButton").activeSelf);
		Call("GameManager", "ShowPlayScreenObjects");
		Call("GameManager", "ShowLevelCompleteObjects");
		Run("wait 0.5");
		Call("GameManager", "ShowPlayScreenObjects");
		Run("wait 2");
		Assert.False(Find("NextButton").activeSelf);
	}
}
