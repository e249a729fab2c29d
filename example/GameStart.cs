// The start: it does the engine's part. It registers the scene builders, loads the Splash scene and
// carries out the player's commands, one a line (see README), feeding the engine frames and input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameStart
{
	/// <summary>
	/// World units the drag point moves per frame, 20 layout pixels under the 0.01 canvas: from the
	/// tutorial rocket at (0, 3) to the green planet at (2.5, -5), about 8.4 units apart, a drag
	/// takes 42 moved frames.
	/// </summary>
	const float dragStep = 0.2f;

	public static void Main()
	{
		Begin();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Begin()
	{
		// Reset also drops every registered scene builder, so Scenes.Register must come after it;
		// clearing prompts and Social.Active keeps an earlier run's popups and sign-in out of this
		// one.
		Engine.Reset();
		Prompts.Clear();
		Social.Active = null;
		Scenes.Register();
		// LoadScene only records the name: the frame below builds Splash at its end and calls
		// Awake, and Start runs in the next frame.
		SceneManager.LoadScene("Splash");
		Engine.Frame();
	}

	public static void Run(string line)
	{
		var words = Split(line);
		if (words.Count == 0 || Engine.quit) return;
		string command = words[0].ToLowerInvariant();
		// Invariant culture reads "wait 0.5" the same in every locale.
		if (command == "wait" && words.Count == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Wait(seconds);
		else if (command == "click" && words.Count == 2) Click(words[1]);
		else if (command == "tap" && words.Count == 2) Drag(words[1], words[1]);
		else if (command == "drag" && words.Count == 3) Drag(words[1], words[2]);
		else if (command == "key" && words.Count == 2) Key(words[1]);
		else if (command == "answer" && words.Count >= 2) Answer(string.Join(" ", words.Skip(1)));
		else if (command == "show" && words.Count == 1) Show();
		else Console.WriteLine("Unknown command: " + line.Trim());
	}

	public static void Wait(float seconds)
	{
		// Counts frames, not game time: 0.5 s runs 30 frames, and while Time.timeScale is 0 the
		// frames still run but Time.time stands still.
		for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++) Engine.Frame();
	}

	static void Click(string name)
	{
		var button = GameObject.Find(name)?.GetComponent<Button>();
		if (button == null || !button.enabled) { Console.WriteLine("No active button named " + name); return; }
		// The press is queued and fires inside the frame, after touches and before Update.
		Engine.Click(button);
		Engine.Frame();
	}

	// A touch at one object that slides to another a step a frame, then lifts; a tap slides nowhere.
	static void Drag(string name, string to)
	{
		GameObject from = Find(name), target = Find(to);
		if (from == null || target == null) { Console.WriteLine("No active object named " + (from == null ? name : to)); return; }
		Vector2 point = from.transform.position, end = target.transform.position;
		Engine.Touch(Camera.main.WorldToScreenPoint(point), TouchPhase.Began);
		Engine.Frame();
		// MoveTowards lands exactly on end once it is within a step, so the exact test ends the
		// loop; a tap skips the loop, giving one Began frame and one Ended frame.
		while (point != end)
		{
			point = Vector2.MoveTowards(point, end, dragStep);
			Engine.Touch(Camera.main.WorldToScreenPoint(point), TouchPhase.Moved);
			Engine.Frame();
		}
		Engine.Touch(Camera.main.WorldToScreenPoint(point), TouchPhase.Ended);
		Engine.Frame();
	}

	// An active object by name; "NAME#N" is the N-th of that name in the order show lists them.
	static GameObject Find(string name)
	{
		int mark = name.LastIndexOf('#');
		// Without a number of at least 1 after the last '#', the whole text is taken as the name;
		// "GreenPlanet#2" with one green planet gives null.
		if (mark < 0 || !int.TryParse(name.Substring(mark + 1), out int n) || n < 1) return GameObject.Find(name);
		return Engine.activeObjects.Where(go => go.name == name.Substring(0, mark)).ElementAtOrDefault(n - 1);
	}

	static void Key(string name)
	{
		if (!Enum.TryParse(name, true, out KeyCode key)) { Console.WriteLine("Unknown key: " + name); return; }
		Engine.PressKey(key);
		Engine.Frame();
	}

	static void Answer(string text)
	{
		// A frame runs only after an accepted answer, so scripts react to the prompt's callback at
		// once.
		if (!Prompts.anyWaiting) Console.WriteLine("Nothing is waiting for an answer.");
		else if (!Prompts.Answer(text)) Console.WriteLine("\"" + text + "\" is not an answer to what waits.");
		else Engine.Frame();
	}

	static void Show()
	{
		foreach (var go in Engine.activeObjects)
		{
			var line = new StringBuilder(go.name + " " + (Vector2)go.transform.position);
			var text = go.GetComponent<Text>();
			var sprite = go.GetComponent<SpriteRenderer>();
			var image = go.GetComponent<Image>();
			if (text != null && text.enabled) line.Append(" text=\"" + text.text.Replace("\r\n", " / ") + "\" color=" + text.color);
			if (sprite != null && sprite.enabled) line.Append(" sprite=" + sprite.sprite?.name + " color=" + sprite.color);
			if (image != null) line.Append(" sprite=" + image.sprite?.name);
			Console.WriteLine(line);
		}
	}

	// Words split at spaces; a name with spaces goes in double quotes.
	static List<string> Split(string line)
	{
		var words = new List<string>();
		var word = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line.Trim())
		{
			// Quote marks are dropped and only stop spaces from splitting: click "Remove Ads"
			// gives click and Remove Ads, and "" gives one empty word.
			if (c == '"') { quoted = !quoted; any = true; }
			else if (c == ' ' && !quoted)
			{
				if (any) words.Add(word.ToString());
				word.Clear();
				any = false;
			}
			else { word.Append(c); any = true; }
		}
		if (any) words.Add(word.ToString());
		return words;
	}
}
