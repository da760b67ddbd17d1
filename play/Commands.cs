// The player's input, one command a line, and the screen printed after it (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>Makes the scenes and loads "UI", as the game starts.</summary>
	public static void Start ()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register ();
		SceneManager.LoadScene ("UI");
		Engine.Run (2 * Engine.Step);
	}

	/// <summary>Runs one line and returns what it has to say of its own (look, or no such object), else "".</summary>
	public static string Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words [0]) {
		case "wait":
			Engine.Run (float.Parse (words [1]));
			return "";
		case "key":
			var key = Enum.Parse<KeyCode> (words [1]);
			Input.held.Add (key);
			Engine.Run (float.Parse (words [2]));
			Input.held.Remove (key);
			return "";
		case "touch":
			Input.touches = new[] { new Touch { position = new Vector2 (float.Parse (words [1]), float.Parse (words [2])), phase = TouchPhase.Began } };
			Engine.Frame ();
			Input.touches [0].phase = TouchPhase.Stationary;
			Engine.Run (float.Parse (words [3]) - Engine.Step);
			Input.touches = new Touch[0];
			return "";
		case "look":
			var found = UnityEngine.Object.FindObjectsOfType<Transform> (true).FirstOrDefault (t => t.name == words [1]);
			return found == null ? "no object " + words [1] + "\n"
				: $"{found.name}: position {found.position} rotation {found.localEulerAngles} scale {found.localScale} {(found.gameObject.activeInHierarchy ? "active" : "inactive")}\n";
		}
		var target = GameObject.Find (words [0]);
		if (target == null) return "no active object " + words [0] + "\n";
		target.SendMessage (words [1], words.Length < 3 ? null : Argument (words [2]));
		Engine.Run (2 * Engine.Step);
		return "";
	}

	static object Argument (string word) =>
		int.TryParse (word, out int whole) ? whole : float.TryParse (word, out float number) ? number : word;

	/// <summary>The scene's name, the active pages (the canvas's children) and every active Text.</summary>
	public static string Screen ()
	{
		var screen = new StringBuilder ("== " + SceneManager.GetActiveScene ().name + " ==\n");
		var canvas = GameObject.Find ("Canvas");
		if (canvas) {
			var pages = Enumerable.Range (0, canvas.transform.childCount).Select (canvas.transform.GetChild).Where (p => p.gameObject.activeSelf);
			screen.Append ("pages: " + string.Join (", ", pages.Select (p => p.name)) + "\n");
		}
		foreach (var text in UnityEngine.Object.FindObjectsOfType<Text> ().Where (t => t.text != ""))
			screen.Append (text.name + ": " + text.text.Replace ("\n", " / ") + "\n");
		return screen.ToString ();
	}
}
