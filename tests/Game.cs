/*
 * Runs the example host as a user would: typed commands in, printed lines out. The scripts share
 * statics, so the tests run one at a time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	public const string Menus = "press Jump\nwait 70";
	public const string Ride = Menus + "\npress Jump";
	public const string Training = Menus + "\naxis Horizontal 3 -1\npress Jump";
	// Three crashes in a ride, each past the last one's 12.5 crash-free units: lives 0.
	public const string ThreeCrashes = "hit tallWall\nwait 30\nhit tallWall\nwait 30\nhit tallWall\nwait 30";
	public const string GameOver = Ride + "\n" + ThreeCrashes + "\nhit tallWall";

	readonly StringWriter output = new StringWriter();
	readonly Host host;

	// A fresh launch: the scripts' statics as they start, no stored preferences.
	public Game(int width = 1280, int height = 720)
	{
		MenuScript.controlMethod = 0;
		MenuScript.menuHighlights = false;
		MenuScript.soundOnOffState = false;
		MovingRigScript.isTraining = false;
		MovingRigScript.isGoing = true;
		MovingRigScript.bikeSpeed = 0.5f;
		PlayerScript.score = 0f;
		PlayerScript.continuesLeft = 0;
		ScoreDisplayScript.flashRed = false;
		ScoreDisplayScript.flashGreen = false;
		host = new Host(output, width, height, 1);
	}

	// Runs the lines and returns what they printed.
	public string[] Do(string lines)
	{
		output.GetStringBuilder().Clear();
		host.Run(new StringReader(lines));
		return output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToArray();
	}

	public GameObject this[string name] { get { return Engine.Find(name); } }

	public T Get<T>(string name) where T : Component { return Engine.Find(name).GetComponent<T>(); }

	public bool Shown(string name) { return Engine.Find(name).renderer.enabled; }

	public Color Colour(string name) { return Engine.Find(name).renderer.material.color; }

	public string Text(string name) { return Get<TextMesh>(name).text; }

	public MenuScript Menu { get { return Get<MenuScript>("menu"); } }

	public PlayerScript Player { get { return Get<PlayerScript>("player"); } }

	// N times the lines, each followed by a frame with no input.
	public static string Repeat(int count, string lines)
	{
		return string.Join("\n", Enumerable.Repeat(lines + "\nwait 1", count));
	}
}
