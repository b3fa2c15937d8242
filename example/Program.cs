using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays the _TR missions from standard input, one command a line, in frames of 0.02 s:
/// "run SECONDS", "click X Y" (screen pixels, y up from the bottom) and "key NAME" (a KeyCode for one
/// frame). After each command it prints the scene, the objects by name and what GUI drew.
/// </summary>
public static class Program
{
	public static void Main()
	{
		MissionScene.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			try
			{
				if (words[0] == "run" && words.Length == 2)
				{
					Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				}
				else if (words[0] == "click" && words.Length == 3)
				{
					Host.Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
					Host.Frame(0.02f);
				}
				else if (words[0] == "key" && words.Length == 2)
				{
					Host.Press(Enum.Parse<KeyCode>(words[1]));
					Host.Frame(0.02f);
				}
				else
				{
					Console.WriteLine("commands: run SECONDS | click X Y | key NAME");
					continue;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("commands: run SECONDS | click X Y | key NAME (" + e.Message + ")");
				continue;
			}

			Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
			foreach (IGrouping<string, GameObject> group in Host.Objects.GroupBy(o => o.name).OrderBy(g => g.Key, StringComparer.Ordinal))
			{
				Console.WriteLine("  " + group.Key + " x" + group.Count());
			}
			Console.WriteLine("GUI:");
			foreach (string drawn in Host.Drawn)
			{
				Console.WriteLine("  " + drawn);
			}
		}
	}
}
