// The start: builds the game's scenes as Unity would and drives them with the commands typed on
// standard input, one a line (see ../shared/JOBS.md). An argument names the PlayerPrefs file.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Start(args.Length > 0 ? args[0] : null);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
		PlayerPrefs.Save();
	}

	// Runs one command; false when it is quit.
	public static bool Run(string line)
	{
		var words = line.Trim().Split(' ', 2);
		var name = words.Length > 1 ? words[1].Trim() : null;
		Engine.Print("> " + line);
		try
		{
			switch (words[0])
			{
				case "click": Engine.Click(name); break;
				case "tap": Engine.Tap(); break;
				case "key": Engine.Key(name); break;
				case "wait": Engine.Wait(float.Parse(name, CultureInfo.InvariantCulture)); break;
				case "show": Engine.Show(name); break;
				case "prefs": Engine.Prefs(); break;
				case "quit": return false;
				case "": break;
				default: Engine.Print("unknown command: " + line); break;
			}
		}
		catch (Exception e)
		{
			Engine.Print(e.GetType().Name + ": " + e.Message);
		}
		return true;
	}
}
