/*
 * Starts the example host: `dotnet run --project example [-- WIDTH HEIGHT]`, then one command a
 * line on standard input. As the engine keeps PlayerPrefs on disk, the host loads them from
 * PlayerPrefs.txt in the current directory before the first frame and writes them back when input
 * ends: one line a preference, its name, type and value separated by tabs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string PrefsFile = "PlayerPrefs.txt";

	public static void Main(string[] args)
	{
		int width = args.Length > 1 ? int.Parse(args[0]) : 1280;
		int height = args.Length > 1 ? int.Parse(args[1]) : 720;
		Host host = new Host(Console.Out, width, height, Environment.TickCount);
		if (File.Exists(PrefsFile))
		{
			foreach (string line in File.ReadAllLines(PrefsFile)) Load(line.Split('\t', 3));
		}
		host.Run(Console.In);
		File.WriteAllLines(PrefsFile, Engine.Prefs.Select(Line));
	}

	static void Load(string[] fields)
	{
		switch (fields[1])
		{
			case "int": PlayerPrefs.SetInt(fields[0], int.Parse(fields[2], CultureInfo.InvariantCulture)); break;
			case "float": PlayerPrefs.SetFloat(fields[0], float.Parse(fields[2], CultureInfo.InvariantCulture)); break;
			default: PlayerPrefs.SetString(fields[0], fields[2]); break;
		}
	}

	// "R" writes the shortest text that reads back as the same float.
	static string Line(KeyValuePair<string, object> pref)
	{
		if (pref.Value is int) return pref.Key + "\tint\t" + ((int)pref.Value).ToString(CultureInfo.InvariantCulture);
		if (pref.Value is float) return pref.Key + "\tfloat\t" + ((float)pref.Value).ToString("R", CultureInfo.InvariantCulture);
		return pref.Key + "\tstring\t" + pref.Value;
	}
}
