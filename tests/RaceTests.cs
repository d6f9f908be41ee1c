using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RaceTests
{
	StringWriter log = new StringWriter();

	/// <summary>Loads a scene afresh, with PlayerPrefs emptied and time running, and keeps its log.</summary>
	void Load(string scene)
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Program.Play(scene);
	}

	[Fact]
	public void RaceStartsOnThePlayScreen()
	{
		Load("Level1");
		Assert.True(GameObject.Find("PlayScreen").activeSelf);
		Assert.Null(GameObject.Find("PauseScreen"));
	}
}
