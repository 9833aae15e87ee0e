/*
 * Riding level3, the track, training, steering, jumps, crashes, the game-over menu and
 * continues, and the rules they rest on.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RideTests
{
	[Fact]
	public void RideMovesRigAndPlayer()
	{
		Game game = new Game();
		// A hundred frames move player and rig together to x 50.5: 100 × 0.5 = 50, plus a speed
		// rise of about 0.0001 a frame adding roughly 0.5. The speed ends at 0.51, and 50 units
		// show as 0.05km.
		game.Do(Game.Ride + "\nwait 100");
		Assert.Equal(50.5f, game["player"].transform.position.x, 1);
		Assert.Equal(game["player"].transform.position.x, game["rig"].transform.position.x);
		Assert.Equal(0.51f, MovingRigScript.bikeSpeed, 4);
		Assert.Equal("0.05km", game.Text("distance"));
	}

	[Fact]
	public void TrackSpawnsAheadFromAGrowingRange()
	{
		Game game = new Game();
		string[] lines = game.Do(Game.Ride + "\nwait 700");
		Assert.Contains("spawn tile01 at 100", lines);
		Assert.Contains("destroy tile01", lines);
		// Tiles sit 50 units apart, and tile n may appear only at a position p with n ≤ p / 50 −
		// 1. For example, tile05 needs p of at least 300, and tile01 first fits at 100.
		foreach (Match spawn in lines.Select(l => Regex.Match(l, @"^spawn tile(\d\d)b? at (\d+)$")).Where(m => m.Success))
		{
			Assert.True(int.Parse(spawn.Groups[1].Value) <= int.Parse(spawn.Groups[2].Value) / 50 - 1, spawn.Value);
		}
	}

	[Fact]
	public void EachGroupStartsWithItsEntrySection()
	{
		Game game = new Game();
		game.Do(Game.Ride);
		// Putting the rig at x 4000 brings in the later groups. Within the ranges 14 to 18, 26 to
		// 29 and 30 to 33, the first spawn must be the lowest tile of the range.
		game["rig"].transform.position = new Vector3(4000f, 0f, 0f);
		string[] spawns = game.Do("wait 80").Where(l => l.StartsWith("spawn tile")).Select(l => l.Split(' ')[1]).ToArray();
		Assert.Equal("tile14", spawns.First(t => string.CompareOrdinal(t, "tile14") >= 0 && string.CompareOrdinal(t, "tile18") <= 0));
		Assert.Equal("tile26", spawns.First(t => string.CompareOrdinal(t, "tile26") >= 0 && string.CompareOrdinal(t, "tile29") <= 0));
		Assert.Equal("tile30", spawns.First(t => string.CompareOrdinal(t, "tile30") >= 0 && string.CompareOrdinal(t, "tile33") <= 0));
		Assert.Contains("tile01b", spawns);
		Assert.Contains(spawns, t => t == "tile15" || t == "tile16" || t == "tile17" || t == "tile18");
	}

	[Fact]
	public void TrainingStepsThroughItsPhases()
	{
		Game game = new Game();
		string[] lines = game.Do(Game.Training + "\nwait 1");
		Assert.Contains("sound trainingMusic", lines);
		string[] text = game.Get<MovingRigScript>("rig").trainingText.text.Split('\n');
		Assert.Equal(text[2] + "\n" + text[3] + "\n\n< BACK     START >", game.Text("trainingText"));
		Assert.Equal(new[] { "sound trainingTextClick" }, game.Do("press Start"));
		Assert.Equal(text[4] + "\n" + text[5] + "\n\n< BACK     START >", game.Text("trainingText"));
		Assert.Equal(new Color(1f, 0.2f, 0.8f), game.Colour("trainingText"));
		// A touch, then drags 260 pixels to the right held three frames each, followed by idle
		// frames, bring training to phase 3.
		game.Do("touch 500 540\nwait 1\n3 touch 760 540\nwait 1\n3 touch 760 540\nwait 100");
		Assert.Equal(3, game.Get<MovingRigScript>("rig").trainingPhase);
		// Training's track starts with tile14 at 150. It shows its own overlays and the wire
		// ground at speed 0.75, and a crash there leaves all 3 lives.
		Assert.Contains("spawn tile14 at 150", game.Do("wait 100"));
		Assert.True(game.Shown("howToPlay"));
		Assert.True(game.Shown("trainingX"));
		Assert.False(game.Shown("UI1"));
		Assert.Equal("groundWire", game.Get<Renderer>("ground").material.name);
		Assert.Equal(0.75f, MovingRigScript.bikeSpeed);
		game.Do("hit tallWall");
		Assert.Equal(3, PlayerScript.lives);
	}

	[Theory]
	[InlineData("press Back", 1)]
	[InlineData("press Start", 9)]
	[InlineData("touch 1200 700", 1)]
	public void TrainingLeavesToTheMenus(string input, int count)
	{
		Game game = new Game();
		game.Do(Game.Training);
		// Back and the corner touch leave after one press, while Start needs nine. The menus load
		// is the second-to-last printed line, because one more line follows it.
		string[] lines = game.Do(Game.Repeat(count, input));
		Assert.Equal("scene menus", lines[lines.Length - 2]);
	}

	[Fact]
	public void SteeringMovesTheBikeSideways()
	{
		Game game = new Game();
		// Three Mouse Y steps of 2 stop the bike at z 5 and tilt it to 50 degrees. An axis of -0.5
		// then puts it at -2.5, and touch deltas totalling -20 in y move it 4 further to -6.5, 0.2
		// units a pixel.
		game.Do(Game.Ride + "\n3 axis Mouse Y 2");
		Transform player = game["player"].transform;
		Assert.Equal(5f, player.position.z);
		Assert.Equal(50f, game["hoverBike"].transform.eulerAngles.x, 3);
		game.Do("wait 10");
		Assert.True(game.Colour("dragToSteer").a < 0.5f);
		game.Do("axis Vertical -0.5");
		Assert.Equal(-2.5f, player.position.z);
		game.Do("touch 100 300 moved 0 -10\n2 touch 100 300 moved 0 -5");
		Assert.Equal(-6.5f, player.position.z);
	}

	[Fact]
	public void KeySteeringEasesByPointEightAStep()
	{
		Game game = new Game();
		// Key steering moves 0.8 a frame toward its target and shows a frame late. Five frames
		// give 3.2 (four steps), five more reach the limit 5, and two idle frames take one step
		// back to 4.2.
		game.Do(Game.Ride + "\n5 axis Vertical 2 1");
		Transform player = game["player"].transform;
		Assert.Equal(3.2f, player.position.z, 4);
		game.Do("5 axis Vertical 2 1");
		Assert.Equal(5f, player.position.z);
		game.Do("2 wait 1");
		Assert.Equal(4.2f, player.position.z, 4);
	}

	[Fact]
	public void JumpRisesAndLandsOnTheGround()
	{
		Game game = new Game();
		// Two frames in, Jump lifts the player to 0.75 within a frame with the jump pose.
		// Twenty-five frames later it is back at 0 and idle, and a top-right touch jumps again.
		string[] lines = game.Do(Game.Ride + "\nwait 2\npress Jump\nwait 1");
		Assert.Contains("sound jumpSound", lines);
		Transform player = game["player"].transform;
		Assert.Equal(0.75f, player.position.y);
		Assert.Equal("jump", game.Get<Animation>("riderPose").clip);
		game.Do("wait 25");
		Assert.Equal(0f, player.position.y);
		Assert.Equal("idle", game.Get<Animation>("riderPose").clip);
		game.Do("touch 1100 100\nwait 1");
		Assert.Equal(0.75f, player.position.y);
	}

	[Fact]
	public void NoJumpWhilePaused()
	{
		Game game = new Game();
		Assert.DoesNotContain("sound jumpSound", game.Do(Game.Ride + "\nwait 2\npress Pause\npress Jump"));
	}

	[Theory]
	[InlineData(Game.Ride, 1.25f)]
	[InlineData(Game.Training, 1.4f)]
	public void RampsLaunchTheBike(string start, float gravity)
	{
		Game game = new Game();
		game.Do(start + "\nwait 2");
		// A ramp sets the player's gravity to 1.25 in a ride and to 1.4 in training.
		Assert.Contains("sound rampSound", game.Do("hit floatingRamp"));
		Assert.Equal(gravity, game.Player.gravity);
	}

	[Fact]
	public void CrashCostsALifeAndFlashes()
	{
		Game game = new Game();
		game.Do(Game.Ride + "\nwait 5");
		// A crash spawns explosions at x 0 and 6, takes one of 3 lives, sets the white flash to
		// 0.4 and turns the lives text red. A hit straight after costs nothing, and 49 frames
		// later the text is white again and crashes count.
		string[] lines = game.Do("hit tallWall");
		Assert.Equal(new[] { "spawn explosion at 0", "spawn explosion at 6", "sound crashSound" }, lines);
		Assert.Equal(2, PlayerScript.lives);
		Assert.Equal(0.4f, PlayerScript.fadeFromWhiteAlpha);
		Assert.True(game.Get<ParticleSystem>("wreckedBikeEmitter").enableEmission);
		Assert.Equal(new Color(1f, 0f, 0f), game.Get<TextMesh>("lives").color);
		Assert.Empty(game.Do("hit shortWall"));
		game.Do("wait 49");
		Assert.Equal(1f, game.Get<TextMesh>("lives").color.g, 3);
		Assert.Equal(1f, game.Get<TextMesh>("lives").color.b, 3);
		Assert.Contains("sound crashSound", game.Do("hit lavaPit"));
	}

	[Fact]
	public void LastLifeCrashEndsTheRunOnlyAtTheNextCrash()
	{
		Game game = new Game();
		// Three crashes 30 frames apart take lives to 0 without ending the run; the fourth stops
		// the rig, swaps in the wrecked bike and shows the score texts and the cursor.
		game.Do(Game.Ride + "\nhit tallWall\nwait 30\nhit tallWall\nwait 30\nhit door");
		Assert.Equal(0, PlayerScript.lives);
		Assert.True(MovingRigScript.isGoing);
		Screen.showCursor = false;
		Assert.Contains("sound deadMusic", game.Do("wait 30\nhit movingWall"));
		Assert.False(MovingRigScript.isGoing);
		Assert.True(game.Shown("wreckedBikeRenderer"));
		Assert.False(game.Shown("bikeRenderer"));
		Assert.True(game.Shown("finalScore"));
		Assert.True(game.Shown("highScore"));
		Assert.True(game.Shown("gameOverText"));
		Assert.True(Screen.showCursor);
		float x = game["player"].transform.position.x;
		game.Do("wait 50");
		Assert.Equal(x, game["player"].transform.position.x);
		Assert.Equal(0f, game["player"].transform.position.y);
		// The camera eases from 0 toward x -11.5, closing 2% of the gap each frame. After 50
		// frames it is at -11.5 + 11.5 × 0.98^50, about -7.31, while the backdrop reaches alpha
		// 0.2.
		Assert.Equal(-11.5f + 11.5f * (float)Math.Pow(0.98, 50), game["Main Camera"].transform.position.x, 3);
		Assert.Equal(0.2f, game.Colour("gameOverBGRenderer").a, 3);
	}

	[Fact]
	public void BikeSinksInLava()
	{
		Game game = new Game();
		game.Do(Game.Ride + "\n" + Game.ThreeCrashes + "\nhit lavaPit\nwait 10");
		// After the fourth crash, into lava, the bike sinks to -0.1 within ten frames.
		Assert.Equal(-0.1f, game["player"].transform.position.y, 3);
	}

	/// <summary>
	/// The game-over menu is reached 110 frames after the final crash.
	/// </summary>
	const string Menu = Game.GameOver + "\nwait 110";

	[Fact]
	public void GameOverMenuContinues()
	{
		Game game = new Game();
		// Fifty centre touches right after game over do nothing, and 60 frames later the menu is
		// up. A centre touch then continues with 7 lives, drops the player from y 3.5 and uses a
		// continue, so 4 becomes 3. Speed is averaged with 0.5, for example 0.53 becomes 0.515,
		// and a crash 20 frames later costs nothing.
		game.Do(Game.GameOver + "\n50 touch 640 500");
		Assert.False(game.Shown("continueText"));
		game.Do("wait 60");
		Assert.True(game.Shown("continueText"));
		Assert.True(game.Shown("menuRetryText"));
		Assert.True(game.Shown("menuRetryText2"));
		Assert.False(game.Shown("gameOverText"));
		float speed = MovingRigScript.bikeSpeed;
		game.Do("touch 640 500");
		Assert.True(MovingRigScript.isGoing);
		Assert.Equal(7, PlayerScript.lives);
		Assert.Equal((speed + 0.5f) / 2f, MovingRigScript.bikeSpeed);
		Assert.Equal(3.5f, game["player"].transform.position.y);
		Assert.Equal(3, PlayerScript.continuesLeft);
		Assert.Equal(3, PlayerPrefs.GetInt("continuesLeft"));
		Assert.False(game.Shown("continueText"));
		game.Do("wait 20\nhit tallWall");
		Assert.Equal(7, PlayerScript.lives);
		game.Do("wait 200\nhit tallWall");
		Assert.Equal(6, PlayerScript.lives);
	}

	// Pause on the game-over menu would carry a stopped clock into the scene the menu loads.
	[Fact]
	public void GameOverMenuIgnoresPause()
	{
		Game game = new Game();
		game.Do(Menu + "\npress Pause\nwait 1");
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("point menuRetryText\nclick", "scene menus")]
	[InlineData("touch 300 100", "scene menus")]
	[InlineData("axis Horizontal 3 1\nwait 1\npress Jump", "scene level3")]
	[InlineData("touch 1000 100", "scene level3")]
	public void GameOverMenuLeaves(string input, string scene)
	{
		Game game = new Game();
		game.Do(Menu);
		// The retry text or a top-left touch goes to the menus, while one right push with Jump or
		// a top-right touch starts a new ride at speed 0.5.
		Assert.Contains(scene, game.Do(input));
		if (scene == "scene level3") Assert.Equal(0.5f, MovingRigScript.bikeSpeed);
	}

	[Fact]
	public void NoContinueWithoutContinuesLeft()
	{
		Game game = new Game();
		PlayerPrefs.SetInt("hasPlayedBefore", 1);
		PlayerPrefs.SetString("nextContinueTime", DateTime.Now.AddHours(1).ToBinary().ToString());
		// With no continues stored and the next refill an hour away, choosing continue leaves the
		// rig stopped, lives at 0 and the highlight back at 0.
		game.Do(Menu + "\naxis Vertical 3 1\nwait 1\npress Jump\ntouch 640 500\nwait 1");
		Assert.False(game.Shown("continueText"));
		Assert.False(MovingRigScript.isGoing);
		Assert.Equal(0, game.Player.highlightPosition);
		Assert.Equal(0, PlayerScript.lives);
	}

	[Fact]
	public void ContinuesComeBackOnTheirClock()
	{
		Game game = new Game();
		// A first ride stores 4 continues and marks the game as played. Using one sets the next
		// free continue six hours ahead, shown as a countdown, and marks block 4 used while block
		// 3 stays free.
		game.Do(Game.Ride + "\nwait 1");
		Assert.Equal(4, PlayerPrefs.GetInt("continuesLeft"));
		Assert.Equal(1, PlayerPrefs.GetInt("hasPlayedBefore"));
		game.Do(Game.ThreeCrashes + "\nhit tallWall\nwait 110\npoint continueText\nclick\nwait 1");
		DateTime next = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("nextContinueTime")));
		Assert.InRange(next - DateTime.Now, TimeSpan.FromHours(5.99), TimeSpan.FromHours(6));
		Assert.StartsWith("Free continue in 5:59:", game.Text("nextContinue"));
		Assert.Equal("continueBlockUsed", game.Get<Renderer>("continueBlock4").material.name);
		Assert.Equal("continueBlockFree", game.Get<Renderer>("continueBlock3").material.name);
	}

	[Fact]
	public void LongAbsenceRefillsOneContinueAFrame()
	{
		Game game = new Game();
		PlayerPrefs.SetInt("hasPlayedBefore", 1);
		PlayerPrefs.SetInt("continuesLeft", 1);
		PlayerPrefs.SetString("nextContinueTime", DateTime.Now.AddHours(-13).ToBinary().ToString());
		// Thirteen hours past the stored refill time, the count rises by one a frame, from 1 to 2
		// and then 3, and stops at 4, which is also stored.
		game.Do(Game.Ride + "\nwait 1");
		Assert.Equal(2, PlayerScript.continuesLeft);
		game.Do("wait 1");
		Assert.Equal(3, PlayerScript.continuesLeft);
		game.Do("wait 5");
		Assert.Equal(4, PlayerScript.continuesLeft);
		Assert.Equal(4, PlayerPrefs.GetInt("continuesLeft"));
	}
}
