// The program's start: it does the engine's part, loads the main menu and reads the player's taps
// as typed commands, one a line, printing what the game prints.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Setup();
		Engine.Printer = Console.WriteLine;
		Engine.Load("Mainmenu");
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string rest = words.Length > 1 ? words[1] : null;
			switch (words.Length == 0 ? "" : words[0])
			{
				case "":
					break;
				case "press":
					string[] control = (rest ?? "").Split(new[] { ' ' }, 2);
					if (!Engine.Press(control[0], control.Length > 1 ? control[1] : null)) Console.WriteLine("nothing took the press of " + rest);
					// One more frame, so that show tells what the press did.
					Engine.Frame();
					break;
				case "back":
					Engine.Back();
					break;
				case "aim":
					if (!Scenes.Aim(rest)) Console.WriteLine("cannot aim at " + rest + " now");
					break;
				case "wait":
					float seconds;
					if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
					else Console.WriteLine("wait takes seconds, e.g. wait 1.5");
					break;
				case "show":
					Console.WriteLine("scene " + Application.loadedLevelName);
					foreach (string drawn in Engine.Drawn) Console.WriteLine("  " + drawn);
					break;
				case "quit":
					return;
				default:
					Console.WriteLine("commands: press STYLE [TEXT], back, aim NAME, wait SECONDS, show, quit");
					break;
			}
		}
	}
}
