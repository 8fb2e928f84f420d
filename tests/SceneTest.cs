using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tests share the engine's static state (PlayerPrefs, the scene), so they run in one
/// collection, one at a time. Each clears PlayerPrefs, stores what it starts from and loads the
/// scene as the example does.
/// </summary>
[Collection ("scene")]
public abstract class SceneTest
{
	protected static void Load (params (string key, object value)[] saved)
	{
		PlayerPrefs.DeleteAll ();
		foreach (var (key, value) in saved) {
			if (value is int number) {
				PlayerPrefs.SetInt (key, number);
			} else {
				PlayerPrefs.SetString (key, (string)value);
			}
		}
		Host.Load ();
	}

	/// <summary>Clicks a button: sends the message to the object's scripts, as its OnClick would.</summary>
	protected static void Click (string objectName, string method, object argument = null)
	{
		GameObject.Find (objectName).SendMessage (method, argument);
	}

	protected static string Label (string objectName)
	{
		return GameObject.Find (objectName).GetComponent<Text> ().text;
	}

	protected static float Fill (string objectName)
	{
		return GameObject.Find (objectName).GetComponent<Image> ().fillAmount;
	}

	protected static bool Shown (string objectName)
	{
		return GameObject.Find (objectName).activeSelf;
	}

	/// <summary>The time stamp mainScript saves, that many seconds ago.</summary>
	protected static string SecondsAgo (double seconds)
	{
		return (DateTime.UtcNow - new DateTime (2000, 1, 1)).TotalSeconds - seconds + "";
	}

	/// <summary>What the scripts write to standard output while the action runs.</summary>
	protected static string Output (Action action)
	{
		var original = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (original);
		}
		return output.ToString ();
	}
}
