using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game's scene and reads typed lines until quit: "object method [argument]" clicks a
/// button, "wait seconds" runs frames, "show" prints the labels, the bars and the hidden objects.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Host.Load ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			var target = words.Length >= 2 ? GameObject.Find (words[0]) : null;
			try {
				if (words.Length == 2 && words[0] == "wait") {
					Host.RunFrames (float.Parse (words[1]));
				} else if (words.Length == 1 && words[0] == "show") {
					show ();
				} else if (target != null) {
					object argument = words.Length < 3 ? null : bool.TryParse (words[2], out var flag) ? flag : words[2];
					target.SendMessage (words[1], argument);
				} else if (words.Length > 0) {
					Console.WriteLine ("No object or command: " + line);
				}
			} catch (Exception e) {
				// As the engine does, an exception in a script is logged and the game goes on.
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			}
		}
		Host.Focus (false);
		PlayerPrefs.Save ();
	}

	static void show ()
	{
		foreach (var gameObject in Host.Objects ()) {
			var label = gameObject.GetComponent<Text> ();
			var bar = gameObject.GetComponent<Image> ();
			if (label != null) {
				Console.WriteLine (gameObject.name + ": " + label.text?.Replace ("\n", " / "));
			}
			if (bar != null) {
				Console.WriteLine (gameObject.name + ": fill " + bar.fillAmount);
			}
		}
		Console.WriteLine ("hidden: " + string.Join (", ", Host.Objects ().Where (o => !o.activeSelf).Select (o => o.name)));
	}
}
