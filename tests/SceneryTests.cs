/*
 * The scenery scripts of level3 and the camera's letterbox.
 */
using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void TilesCycleTheirColoursAndLavaFlows()
	{
		Game game = new Game();
		Tile1MaterialSwap.groundR = 0f;
		Tile1MaterialSwap.groundG = 1f;
		Tile1MaterialSwap.groundB = 0.99f;
		// The ground starts at (0, 1, 0.99). Four frames later blue has topped out at 1 and phase
		// 1 has begun lowering green, here to 0.99.
		game.Do(Game.Ride + "\nwait 4");
		Assert.Equal(1, Tile1MaterialSwap.groundPhase);
		Assert.Equal(new Color(0f, 0.99f, 1f), game.Colour("ground"), new ColourComparer());
		float x = game["player"].transform.position.x;
		Vector2 offset = game.Get<Renderer>("lava").material.mainTextureOffset;
		// The lava texture's x offset is -0.06 minus a tenth of the position one frame back, and y
		// stays at -0.03.
		Assert.Equal(-0.06f - (x - MovingRigScript.bikeSpeed) / 10f, offset.x, 3);
		Assert.Equal(-0.03f, offset.y, 3);
		// A tile without lava, which Start allows, still runs its fixed steps.
		Tile1MaterialSwap bare = new GameObject("bareTile").AddComponent<Tile1MaterialSwap>();
		bare.ground = game["ground"];
		bare.wall = game["wall"];
		game.Do("wait 1");
		// The extra tile, which has no lava, still writes the shared colour statics to the ground
		// it was given.
		Assert.Equal(new Color(Tile1MaterialSwap.groundR, Tile1MaterialSwap.groundG, Tile1MaterialSwap.groundB), game.Colour("ground"));
	}

	[Fact]
	public void GhostAppearsFollowsAndGoes()
	{
		Game game = new Game();
		// The ghost is hidden after 120 frames and shown by 135, ahead of x 80, and it is
		// destroyed within 60 more frames.
		game.Do(Game.Ride + "\nwait 120");
		Assert.False(game.Shown("ghost"));
		game.Do("wait 15");
		Assert.True(game.Shown("ghost"));
		Assert.True(game["ghost"].transform.position.x > 80f);
		Assert.Contains("destroy ghost", game.Do("wait 60"));
		Assert.Null(game["ghost"]);
	}

	[Fact]
	public void WhooshPlaysOnceWithinFifteenUnits()
	{
		Game game = new Game();
		// The whoosh plays exactly once between frames 145 and 245, at a pitch from 1 to 2.
		Assert.DoesNotContain("sound whooshSound", game.Do(Game.Ride + "\nwait 145"));
		string[] lines = game.Do("wait 100");
		Assert.Single(lines, "sound whooshSound");
		Assert.InRange(game.Get<AudioSource>("whooshSound").pitch, 1f, 2f);
	}

	[Fact]
	public void ButtonOpensTheDoor()
	{
		Game game = new Game();
		game.Do(Game.Ride + "\nwait 1");
		// Within five frames of the button, the door's collider is off and the door has dropped to
		// y -3, so hitting it costs no life.
		Assert.Contains("sound doorSound", game.Do("hit button\nwait 5"));
		Assert.False(game.Get<Collider>("door").enabled);
		Assert.Equal(-3f, game["door"].transform.position.y, 3);
		Assert.Empty(game.Do("hit door"));
		Assert.Equal(3, PlayerScript.lives);
	}

	[Fact]
	public void BikeBobsAndTheScreenFadesIn()
	{
		Game game = new Game();
		game.Do(Game.Ride + "\nwait 1");
		// The fade starts fully black and is nearly clear 100 frames later, while the bike bobs
		// between about -0.25 and 0.25.
		Assert.Equal(1f, game.Colour("fadeToBlack").a, 3);
		Assert.Equal(new Color(0.2f, 0.6f, 1f), game.Colour("label"));
		float lowest = 0f, highest = 0f;
		for (int frame = 0; frame < 100; frame++)
		{
			game.Do("wait 1");
			lowest = Mathf.Min(lowest, game["hoverBike"].transform.position.y);
			highest = Mathf.Max(highest, game["hoverBike"].transform.position.y);
		}
		Assert.InRange(lowest, -0.25f, -0.24f);
		Assert.InRange(highest, 0.24f, 0.25f);
		Assert.InRange(game.Colour("fadeToBlack").a, 0f, 0.011f);
	}

	[Theory]
	[InlineData(1024, 768, 0f, 0.125f, 1f, 0.75f)]
	[InlineData(2560, 1080, 0.125f, 0f, 0.75f, 1f)]
	public void CameraIsLetterboxedToSixteenByNine(int width, int height, float x, float y, float w, float h)
	{
		Game game = new Game(width, height);
		game.Do(Game.Menus);
		Rect rect = game.Get<Camera>("Main Camera").rect;
		Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }, new FloatComparer());
	}

	class FloatComparer : System.Collections.Generic.IEqualityComparer<float>
	{
		/// <summary>
		/// Floats within 0.001 count as equal, and the constant hash never contradicts that.
		/// </summary>
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.001f; }
		public int GetHashCode(float f) { return 0; }
	}

	class ColourComparer : System.Collections.Generic.IEqualityComparer<Color>
	{
		/// <summary>
		/// The absolute channel differences are summed, so the total drift over all four channels
		/// must stay under 0.001.
		/// </summary>
		public bool Equals(Color a, Color b) { return System.Math.Abs(a.r - b.r) + System.Math.Abs(a.g - b.g) + System.Math.Abs(a.b - b.b) + System.Math.Abs(a.a - b.a) < 0.001f; }
		public int GetHashCode(Color c) { return 0; }
	}
}
