using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene that the example builds, through the host's own commands; the engine's state is
/// static, so the tests run one after another.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter Log = new StringWriter();

	static readonly string[] Screens = { "PlayScreen", "PauseScreen", "LevelCompleteScreen", "LevelFailedScreen", "ReviveScreen", "InAppScreen" };

	/// <summary>Loads the scene afresh, with PlayerPrefs emptied, time running and the store unpaid.</summary>
	protected void Load(string scene)
	{
		Console.SetOut(Log);
		PlayerPrefs.DeleteAll();
		StoreBilling.AnswersPaid = false;
		Time.timeScale = 1;
		Program.Play(scene);
	}

	protected static void Run(string command)
	{
		Assert.DoesNotContain("cannot do that", Program.Run(command));
	}

	protected static void Call(string objectName, string method, string argument = "")
	{
		Assert.Equal("called " + method, Program.Run("call " + objectName + " " + method + " " + argument));
	}

	protected static void Frame()
	{
		Run("wait 0.01");
	}

	protected static GameObject Find(string name)
	{
		return Engine.Objects.First(g => g.name == name);
	}

	protected static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	protected int Count(string line)
	{
		return Log.ToString().Split(line).Length - 1;
	}

	/// <summary>The named screen group is the only one on.</summary>
	protected static void AssertScreen(string screen)
	{
		foreach (var s in Screens)
			Assert.Equal(s == screen, Find(s).activeSelf);
	}
}
