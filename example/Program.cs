/*
 * Runs the game without a screen: Main plays the scene named by the first argument, or Splash,
 * then answers each non-blank input line through Run until input ends. Play must come first,
 * because it installs Scenes.Build as the builder that every later scene load uses. Run drives the
 * engine only through key presses and frames of 1/60 s. It reaches scripts by reflection, through
 * Find and Value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays a scene as the editor plays an open one, in frames of 1/60 s, and takes a
/// player's typed commands from standard input until it ends.
/// </summary>
public static class Program
{
	const float FrameLength = 1f / 60;

	public static void Main(string[] args)
	{
		Play(args.Length > 0 ? args[0] : "Splash");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim() != "")
				Console.WriteLine(Run(line));
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	public static void Play(string scene)
	{
		Engine.BuildScene = Scenes.Build;
		Engine.LoadScene(scene);
		Engine.RunFrame(FrameLength);
	}

	/// <summary>Carries out one command and gives its answer; one it cannot carry out gets a one-line answer.</summary>
	public static string Run(string line)
	{
		// A blank line leaves no words, so words[0] then throws into the catch below.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "key":
					Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
					Engine.RunFrame(FrameLength);
					return "pressed " + words[1];
				case "wait":
					// The frame count is the seconds over 1/60, rounded: wait 0.5 runs 30 frames,
					// wait 0.01 runs one, and wait 0.005 runs none.
					for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); i > 0; i--)
						Engine.RunFrame(FrameLength);
					return "waited " + words[1] + " s";
				case "call":
					foreach (var component in Find(words[1]).GetComponents<Component>())
					{
						var method = component.GetType().GetMethod(words[2]);
						if (method != null)
						{
							// The first component with a public method of that name wins. Every
							// parameter gets words[3] converted to its type, and a method without
							// parameters needs no fourth word.
							method.Invoke(component, method.GetParameters().Select(p => Value(words[3], p.ParameterType)).ToArray());
							return "called " + words[2];
						}
					}
					return "no method " + words[2] + " on " + words[1];
				case "get":
				case "set":
					// GameObject names the object itself. Any other word picks the first component
					// whose type name matches, and no match leaves target null, which gives the
					// no-member answer.
					var target = words[2] == "GameObject" ? Find(words[1]) : (object)Find(words[1]).GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == words[2]);
					var member = target?.GetType().GetMember(words[3]).FirstOrDefault();
					if (member == null)
						return "no " + words[2] + " " + words[3] + " on " + words[1];
					var property = member as PropertyInfo;
					var field = member as FieldInfo;
					if (words[0] == "set")
					{
						if (property != null)
							property.SetValue(target, Value(words[4], property.PropertyType));
						else
							field.SetValue(target, Value(words[4], field.FieldType));
					}
					return words[3] + " = " + (property != null ? property.GetValue(target) : field.GetValue(target));
				case "pref":
					if (words.Length > 2)
						PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
					return words[1] + " = " + PlayerPrefs.GetInt(words[1]);
				default:
					return "unknown command " + words[0] + "; commands: key, call, wait, set, get, pref";
			}
		}
		catch (Exception e)
		{
			return "cannot do that: " + (e.InnerException ?? e).Message;
		}
	}

	static GameObject Find(string name)
	{
		// Searches all objects, inactive ones too, unlike GameObject.Find.
		return Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	static object Value(string text, Type type)
	{
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
