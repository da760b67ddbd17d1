// The player's input, one command a line, and the screen printed after it (see README).
using System;
using System.Collections.Generic;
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
		Application.identifier = GameConfigs2018.packageName;
		SceneManager.LoadScene ("UI");
		Engine.Run (2 * Engine.Step);
	}

	/// <summary>Runs one line and returns what it has to say of its own (look, a refused or unread line), else "".</summary>
	public static string Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		try {
			return Run (words);
		} catch (Exception e) when (e is FormatException or ArgumentException or IndexOutOfRangeException or InvalidCastException or OverflowException) {
			return "can't read: " + line + "\n";
		}
	}

	static string Run (string[] words)
	{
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
			if (found == null) return "no object " + words [1] + "\n";
			var animator = found.GetComponent<Animator> ();
			var renderer = found.GetComponent<Renderer> ();
			return $"{found.name}: position {found.position} rotation {found.localEulerAngles} scale {found.localScale} {(found.gameObject.activeInHierarchy ? "active" : "inactive")}"
				+ (animator ? $" animator {(animator.enabled ? "on" : "off")} triggers [{string.Join (", ", animator.triggers)}] integers [{string.Join (", ", animator.integers.Select (i => i.Key + " " + i.Value))}]" : "")
				+ (renderer ? $" texture offset {renderer.material.GetTextureOffset ("_MainTex")}" : "") + "\n";
		case "promo":
			// The code typed at the promo-code prompt, which the Android side sends to the config object.
			GameObject.Find ("GameConfigs2018").SendMessage ("onPromoCode", words [1]);
			Engine.Run (2 * Engine.Step);
			return "";
		case "background":
			Engine.Broadcast ("OnApplicationPause", true);
			Engine.Broadcast ("OnApplicationPause", false);
			Engine.Run (2 * Engine.Step);
			return "";
		}
		var target = GameObject.Find (words [0]);
		if (target == null) return "no active object " + words [0] + "\n";
		// Only billing, the ads and the device call the services' object; a hidden or not
		// interactable control takes no tap.
		if (target.GetComponent<GameConfigs2018> ()) return words [0] + " takes no taps: billing, the ads and the device call it\n";
		var control = Scenes.Controls.GetValueOrDefault (words [0] + " " + words [1]) ?? target;
		var button = control.GetComponent<Button> ();
		if (!control.activeInHierarchy || button && !(button.enabled && button.interactable))
			return $"{words [0]} {words [1]}: its control is hidden or not interactable\n";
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
