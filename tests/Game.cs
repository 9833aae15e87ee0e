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
	public const string GameOver = Ride + "\nhit tallWall\nwait 30\nhit tallWall\nwait 30\nhit tallWall\nwait 30\nhit tallWall";

	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public Game(int width = 1280, int height = 720)
	{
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
}
