// Part of the stand-ins: what waits for the player's answer (a native popup, the Play Games
// sign-in). Each prompt prints its question; the console start's "answer" command hands the
// player's text to the newest one still waiting, which takes it or refuses it and keeps waiting.
using System;
using System.Collections.Generic;

public static class Prompts
{
	static readonly List<(Func<string, bool> takes, Action<string> answered)> waiting = new List<(Func<string, bool>, Action<string>)>();

	public static bool anyWaiting => waiting.Count > 0;

	public static void Ask(string question, Func<string, bool> takes, Action<string> answered)
	{
		Console.WriteLine(question);
		waiting.Add((takes, answered));
	}

	/// <summary>False when nothing waits or the newest prompt refuses the text.</summary>
	public static bool Answer(string text)
	{
		if (waiting.Count == 0) return false;
		var prompt = waiting[waiting.Count - 1];
		if (!prompt.takes(text)) return false;
		waiting.Remove(prompt);
		prompt.answered(text);
		return true;
	}

	public static void Clear() => waiting.Clear();
}
