/*
 * The example host's command loop: each input line is one frame (or N frames with a count in
 * front), fed to the engine stand-in; show, show NAME and prefs print and take no frame.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps only the writer; every game value it reads or sets lives in the static Engine, so a second
/// host would share and reset the same state.
/// </summary>
public class Host
{
	readonly TextWriter output;

	/// <summary>
	/// Reset empties PlayerPrefs, so stored preferences must be loaded after the host is built. The
	/// report and buildScene hooks are set before Load, because Load calls buildScene at once.
	/// </summary>
	public Host(TextWriter output, int width, int height, int seed)
	{
		this.output = output;
		Engine.Reset(width, height, seed);
		Engine.report = output.WriteLine;
		Engine.buildScene = name =>
		{
			output.WriteLine("scene " + name);
			Scenes.Build(name);
		};
		Engine.Load("intro");
	}

	public void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null) Do(line);
	}

	public void Do(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		int count;
		// A leading integer is a repeat count: "5 press Fire1" gives count 5 and rest "Fire1". A
		// line that holds only a number runs nothing.
		if (int.TryParse(words[0], out count)) words = words.Skip(1).ToArray();
		else count = 1;
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		// Only format and index errors become "cannot read". Anything else reaches the caller,
		// including exceptions a script throws during a frame.
		try
		{
			switch (words[0])
			{
				// wait multiplies both counts, so "2 wait 10" runs 20 empty frames. A missing
				// number is caught below as unreadable.
				case "wait": Frames(count * int.Parse(words[1]), first => { }); break;
				// The button is held on every frame but is down only on the first, so it reports
				// one press.
				case "press": Frames(count, first => { Engine.buttonsHeld.Add(rest); if (first) Engine.buttonsDown.Add(rest); }); break;
				case "key": Frames(count, first => Engine.keys.Add(rest)); break;
				// The words between the command and the last word form the axis name: "axis Mouse
				// X 0.5" sets axes["Mouse X"] to 0.5.
				case "axis": Frames(count, first => Engine.axes[string.Join(" ", words.Skip(1).Take(words.Length - 2))] = Number(words[words.Length - 1])); break;
				case "touch": Frames(count, first => Engine.touches.Add(Touch(words, first))); break;
				case "click": Frames(count, first => { Engine.mouseHeld = true; Engine.mouseDown = first; }); break;
				case "point": Frames(count, first => Engine.pointed = Collider(rest)); break;
				case "hit": Frames(count, first => { if (first) Hit(rest); }); break;
				// show and prefs ignore the count and run no frame, so they report the state the
				// last frame left.
				case "show": if (rest == "") ShowAll(); else Show(rest); break;
				case "prefs": foreach (var pref in Engine.Prefs) output.WriteLine(pref.Key + " = " + Text(pref.Value)); break;
				default: output.WriteLine("unknown command: " + line.Trim()); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			output.WriteLine("cannot read: " + line.Trim());
		}
	}

	/// <summary>
	/// Input is cleared before each frame so only the callback's input applies. It is cleared once
	/// more at the end so nothing stays held after the command. A count of zero or less runs no
	/// frame.
	/// </summary>
	void Frames(int count, Action<bool> input)
	{
		for (int frame = 0; frame < count; frame++)
		{
			Engine.ClearInput();
			input(frame == 0);
			Engine.Frame();
		}
		Engine.ClearInput();
	}

	static Touch Touch(string[] words, bool first)
	{
		Touch touch = new Touch();
		touch.position = new Vector2(Number(words[1]), Number(words[2]));
		touch.phase = words.Length > 3 ? (TouchPhase)Enum.Parse(typeof(TouchPhase), words[3], true) : TouchPhase.Began;
		// A Began touch held over several frames reads as Stationary after the first, so "3 touch
		// 10 20" gives Began, Stationary, Stationary.
		if (!first && touch.phase == TouchPhase.Began) touch.phase = TouchPhase.Stationary;
		if (words.Length > 5) touch.deltaPosition = new Vector2(Number(words[4]), Number(words[5]));
		return touch;
	}

	static Collider Collider(string name)
	{
		GameObject target = Engine.Find(name);
		return target == null ? null : target.GetComponent<Collider>();
	}

	// The player enters the trigger of the named object, made blank with a collider if the scene
	// has none of that name.
	static void Hit(string name)
	{
		Collider player = Collider("player");
		if (player == null) return;
		Collider other = Collider(name);
		if (other == null)
		{
			GameObject blank = Engine.Find(name) ?? new GameObject(name);
			other = blank.AddComponent<BoxCollider>();
		}
		// A disabled collider gets no contact. The contact is only queued, and it reaches the
		// scripts of both objects in the Engine.Frame that follows.
		if (other.enabled) Engine.Contact(player, other);
	}

	void ShowAll()
	{
		output.WriteLine("time " + Engine.Format(Time.time) + ", time scale " + Engine.Format(Time.timeScale) + ", cursor " + (Screen.showCursor ? "shown" : "hidden") + ", volume " + Engine.Format(AudioListener.volume));
		foreach (GameObject shown in Engine.Objects.Where(o => o.renderer != null && o.renderer.enabled))
		{
			TextMesh text = shown.GetComponent<TextMesh>();
			output.WriteLine(text == null ? shown.name : shown.name + " " + Text(text.text));
		}
	}

	void Show(string name)
	{
		GameObject shown = Engine.Find(name);
		if (shown == null)
		{
			output.WriteLine("no object " + name);
			return;
		}
		Vector3 turn = shown.transform.eulerAngles;
		// The rotation part is left out when all three angles are zero.
		output.WriteLine(name + " at " + Text(shown.transform.position) + (turn.x == 0f && turn.y == 0f && turn.z == 0f ? "" : ", rotation " + Text(turn)));
		Renderer renderer = shown.renderer;
		if (renderer != null)
		{
			// Reading material on a renderer that has none yet creates one named after the object.
			Material material = renderer.material;
			output.WriteLine("  renderer " + (renderer.enabled ? "shown" : "hidden") + ", material " + material.name + ", colour " + Text(material.color)
				+ (material.mainTexture == null ? "" : ", texture " + material.mainTexture.name)
				+ ", offset " + Text(material.mainTextureOffset));
		}
		TextMesh text = shown.GetComponent<TextMesh>();
		if (text != null) output.WriteLine("  text " + Text(text.text) + ", colour " + Text(text.color));
		Collider collider = shown.GetComponent<Collider>();
		if (collider != null) output.WriteLine("  collider " + (collider.enabled ? "on" : "off"));
		Camera camera = shown.GetComponent<Camera>();
		if (camera != null) output.WriteLine("  camera rect " + Text(camera.rect));
		AudioSource audio = shown.GetComponent<AudioSource>();
		if (audio != null) output.WriteLine("  audio volume " + Engine.Format(audio.volume) + ", pitch " + Engine.Format(audio.pitch) + ", " + (audio.isPlaying ? "playing" : "not playing"));
		if (shown.GetComponent<AudioListener>() != null) output.WriteLine("  listener volume " + Engine.Format(AudioListener.volume));
		Animation animation = shown.GetComponent<Animation>();
		if (animation != null) output.WriteLine("  animation " + (animation.clip ?? "none"));
		ParticleSystem particles = shown.GetComponent<ParticleSystem>();
		if (particles != null) output.WriteLine("  emission " + (particles.enableEmission ? "on" : "off"));
	}

	static string Text(object value)
	{
		// Strings are quoted, with newlines shown as \n. Floats and the parts of vectors, colours
		// and rects go through Engine.Format, so 1.23456 prints as 1.235.
		if (value is string) return "\"" + ((string)value).Replace("\n", "\\n") + "\"";
		if (value is float) return Engine.Format((float)value);
		if (value is Vector2) { Vector2 v = (Vector2)value; return Numbers(v.x, v.y); }
		if (value is Vector3) { Vector3 v = (Vector3)value; return Numbers(v.x, v.y, v.z); }
		if (value is Color) { Color c = (Color)value; return Numbers(c.r, c.g, c.b, c.a); }
		if (value is Rect) { Rect r = (Rect)value; return Numbers(r.x, r.y, r.width, r.height); }
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static string Numbers(params float[] values) { return "(" + string.Join(", ", values.Select(Engine.Format)) + ")"; }

	/// <summary>
	/// Parsing uses the invariant culture, so the decimal point is a dot whatever the machine's
	/// locale. Text that is not a number throws FormatException, which is reported as unreadable.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
}
