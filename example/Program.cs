/*
 * Reads commands from the input, one per line, and drives Engine with them. After each command it
 * writes either a one-line error or the state of the stage that Stage01 builds once, before the
 * first line. State prints "-" for any object or script it cannot find.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: makes stage01, then reads commands, one a line, until the input ends, and prints the
/// state after each. The engine stand-in prints the sounds and level loads as they happen.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Run(Console.In, Console.Out);
	}

	public static void Run(TextReader input, TextWriter output)
	{
		Stage01 stage = new Stage01();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			string problem = Command(word);
			// Command gives null on success, so "wait x" prints only "bad command: wait x" and no
			// state line.
			output.WriteLine(problem ?? State(stage));
		}
	}

	static string Command(string[] word)
	{
		try
		{
			switch (word[0])
			{
				case "wait":
					Engine.Step(int.Parse(word[1]));
					return null;
				case "hold":
					// Case is ignored, so "hold w 30" holds KeyCode.W for 30 frames; the release
					// is seen on the next frame.
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), word[1], true);
					Engine.Key(key, true);
					Engine.Step(int.Parse(word[2]));
					Engine.Key(key, false);
					return null;
				case "mouse":
					Engine.MousePosition(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
					return null;
				case "click":
				case "rclick":
					int button = word[0] == "click" ? 0 : 1;
					Engine.MouseButton(button, true);
					// Press and release fall in separate frames, so GetMouseButtonDown and then
					// GetMouseButtonUp each hold for one frame.
					Engine.Step();
					Engine.MouseButton(button, false);
					Engine.Step();
					return null;
				case "touch":
					GameObject a = GameObject.Find(word[1]), b = GameObject.Find(word[2]);
					if (a == null || b == null) return "no object: " + (a == null ? word[1] : word[2]);
					Engine.Touch(a, b);
					Engine.Step();
					return null;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			return "bad command: " + string.Join(" ", word);
		}
		return "unknown command: " + word[0];
	}

	static string State(Stage01 stage)
	{
		life lives = stage.Lives != null ? stage.Lives.GetComponent<life>() : null;
		PoopThrower thrower = stage.Hatu != null ? stage.Hatu.GetComponent<PoopThrower>() : null;
		return string.Format(CultureInfo.InvariantCulture, "pos {0} lives {1} {2} gauge {3} event {4} paused {5}",
			stage.Player != null ? stage.Player.transform.position.ToString() : "-",
			lives != null ? lives.fv.ToString() : "-",
			stage.Time != null ? stage.Time.guiText.text : "-",
			thrower != null ? thrower.NOW_gerge.ToString() : "-",
			ivent.IsEventRunning, ivent.pouse);
	}
}
