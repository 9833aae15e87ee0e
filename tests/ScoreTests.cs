/*
 * Scoring and records, pause, lives and health blocks, and the music.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a new Game and drives it with script lines through Do, whose returned lines
/// include the sounds played. Results are read from the static PlayerScript fields, PlayerPrefs and
/// named scene objects.
/// </summary>
public class ScoreTests
{
	[Fact]
	public void ScoreBoxAddsItsScoreOnce()
	{
		Game game = new Game();
		// The second hit on the same scoreBox must add nothing, so the score stays at 100 rather
		// than 200.
		game.Do(Game.Ride + "\nwait 1\nhit scoreBox\nhit scoreBox");
		Assert.Equal(100f, PlayerScript.score);
		Assert.Equal("100", game.Text("score"));
	}

	[Fact]
	public void ExtraLifeComesAtItsLine()
	{
		Game game = new Game();
		// After 2240 waits the player has not yet reached the extra-life line at x 1375, so lives
		// are still 3.
		game.Do(Game.Ride + "\nwait 2240");
		Assert.Equal(3, PlayerScript.lives);
		Assert.Equal(1375f, game["oneUpLine"].transform.position.x);
		string[] lines = game.Do("wait 10");
		Assert.Contains("sound oneUpSound", lines);
		Assert.Equal(4, PlayerScript.lives);
		Assert.Equal(2f, PlayerScript.score);
		// Once passed, the line moves on by 1250, from 1375 to 2625, and lives rise from 3 to 4.
		Assert.Equal(2625f, game["oneUpLine"].transform.position.x);
		Assert.True(game.Shown("oneUpLine"));
		// The lives text flashes with a low red channel and returns to full red within 50 more
		// waits.
		Assert.True(game.Get<TextMesh>("lives").color.r < 0.5f);
		game.Do("wait 50");
		Assert.Equal(1f, game.Get<TextMesh>("lives").color.r, 3);
	}

	[Fact]
	public void ExtraLivesStopAtSeven()
	{
		Game game = new Game();
		game.Do(Game.Ride + "\nwait 1");
		// Lives are set after the first wait, so the ride has already started when they are forced
		// to 6.
		PlayerScript.lives = 6;
		game.Do("wait 2250");
		Assert.Equal(7, PlayerScript.lives);
		Assert.Equal(0f, PlayerScript.score);
		// At the cap of 7 the line is hidden, so no further life is offered.
		Assert.False(game.Shown("oneUpLine"));
	}

	[Theory]
	[InlineData(50f, "New High Score! 100", 100f)]
	[InlineData(500f, "Score: 100 / High: 500", 500f)]
	public void FinalScoreComparesWithTheHighScore(float high, string text, float stored)
	{
		Game game = new Game();
		PlayerPrefs.SetFloat("High Score", high);
		string[] lines = game.Do(Game.Ride + "\nwait 1\nhit scoreBox\nwait 1");
		Assert.Equal(text, game.Text("finalScore"));
		Assert.Equal(stored, PlayerPrefs.GetFloat("High Score"));
		// The record sound must be heard only when the stored high score is below the 100 just
		// earned.
		Assert.Equal(high < 100f, System.Array.IndexOf(lines, "sound recordSound") >= 0);
	}

	[Fact]
	public void TrainingStoresNoHighScore()
	{
		Game game = new Game();
		PlayerPrefs.SetFloat("High Score", 50f);
		game.Do(Game.Training + "\nwait 1\nhit scoreBox\nwait 1");
		// A training run leaves the stored high score at 50 even though 100 was scored.
		Assert.Equal(50f, PlayerPrefs.GetFloat("High Score"));
	}

	[Theory]
	[InlineData(150f, "Distance: 0.02km / Best: 0.15km")]
	[InlineData(10f, "New Best Distance! 0.02km")]
	public void FinalDistanceComparesWithTheRecord(float record, string text)
	{
		Game game = new Game();
		PlayerPrefs.SetFloat("Record Distance", record);
		game.Do(Game.Ride + "\nwait 51");
		// Distances show in kilometres, so a record of 150 reads 0.15km.
		Assert.Equal(text, game.Text("finalDistance"));
		// The stored record becomes the larger of the old record and the player's x.
		Assert.Equal(Mathf.Max(record, game["player"].transform.position.x), PlayerPrefs.GetFloat("Record Distance"));
	}

	[Theory]
	[InlineData(150f, false, 150f, true)]
	[InlineData(0f, false, -20f, false)]
	[InlineData(150f, true, -20f, false)]
	public void RecordLineStandsAtTheRecordDistance(float record, bool training, float x, bool cheers)
	{
		Game game = new Game();
		PlayerPrefs.SetFloat("Record Distance", record);
		game.Do((training ? Game.Training : Game.Ride) + "\nwait 1");
		// With no record, or in training, the line is parked at x -20. Otherwise it stands at the
		// record, and passing it within 300 waits plays the record sound.
		Assert.Equal(x, game["recordLine"].transform.position.x);
		Assert.Equal(cheers, System.Array.IndexOf(game.Do("wait 300"), "sound recordSound") >= 0);
	}

	[Fact]
	public void PauseStopsAndResumesTheRide()
	{
		Game game = new Game();
		game.Do(Game.Ride + "\nwait 10\npress Pause");
		float x = game["player"].transform.position.x;
		game.Do("wait 10");
		Assert.Equal(0f, Time.timeScale);
		// With timeScale at 0 the player does not move during the 10 waits and the music stops.
		Assert.Equal(x, game["player"].transform.position.x);
		Assert.False(game.Get<AudioSource>("aliveMusic").isPlaying);
		Assert.Contains("sound aliveMusic", game.Do("press Start\nwait 1"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(game["player"].transform.position.x > x);
		// Touching 1200,700 as in this line also pauses, and one later touch at the same point
		// resumes.
		game.Do("3 touch 1200 700");
		Assert.Equal(0f, Time.timeScale);
		game.Do("wait 1\ntouch 1200 700");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void NoPauseInTraining()
	{
		Game game = new Game();
		// In training neither the Pause press nor the touch stops time.
		game.Do(Game.Training + "\nwait 1\npress Pause\ntouch 1200 700");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HealthBlocksFollowTheLives()
	{
		Game game = new Game();
		game.Do(Game.Ride + "\nwait 1");
		Assert.Equal("3", game.Text("lives"));
		Assert.True(game.Shown("healthBlock4"));
		Assert.False(game.Shown("healthBlock5"));
		// With 3 lives blocks up to 4 show and the first is green. One tallWall hit drops lives to
		// 2, hides block 4 and turns the first block yellow.
		Assert.Equal(new Color(0f, 1f, 0f), game.Colour("healthBlock1"));
		game.Do("hit tallWall");
		Assert.Equal("2", game.Text("lives"));
		Assert.False(game.Shown("healthBlock4"));
		Assert.Equal(new Color(1f, 1f, 0f), game.Colour("healthBlock1"));
	}

	[Fact]
	public void NoHealthBlocksInTraining()
	{
		Game game = new Game();
		game.Do(Game.Training + "\nwait 1");
		Assert.False(game.Shown("healthBlock1"));
	}

	[Fact]
	public void AliveMusicFadesOutWhenStoppedAndBackWhenGoing()
	{
		Game game = new Game();
		Assert.Contains("sound aliveMusic", game.Do(Game.Ride + "\nwait 1"));
		AudioSource music = game.Get<AudioSource>("aliveMusic");
		Assert.Equal(0.5f, music.volume);
		game.Do(Game.ThreeCrashes + "\nhit tallWall\nwait 5");
		// Once stopped by the crash, the music has halved from 0.5 to 0.25.
		Assert.Equal(0.25f, music.volume, 3);
		game.Do("wait 110\ntouch 640 500\nwait 5");
		// After the touch at 640,500 it dips to 0.1, then climbs back to 0.5 within 30 waits.
		Assert.Equal(0.1f, music.volume, 3);
		game.Do("wait 30");
		Assert.Equal(0.5f, music.volume, 3);
	}

	[Fact]
	public void MutedGameOverPlaysNoDeadMusic()
	{
		Game game = new Game();
		// With this sound setting the listener volume is 0 and game over plays no dead music.
		PlayerPrefs.SetInt("sound", 7);
		Assert.DoesNotContain("sound deadMusic", game.Do(Game.GameOver + "\nwait 1"));
		Assert.Equal(0f, AudioListener.volume);
	}
}
