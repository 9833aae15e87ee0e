/*
 * The menus scene, its pages, highlights and control method, and the rules they rest on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static readonly Color Plain = new Color(1f, 1f, 1f);
	static readonly Color Highlighted = new Color(1f, 0.8f, 0f);
	const string Options = Game.Menus + "\naxis Horizontal 3 1\nwait 1\npress Jump\nwait 1";
	const string ColourEditor = Options + "\npress Jump\nwait 1";

	/// <summary>
	/// Stores a rider colour before the menus read the preferences; a stored green of 1 survives
	/// the menus' start, while the default green is written separately as 0.5.
	/// </summary>
	static void Rider(float r, float g, float b)
	{
		PlayerPrefs.SetFloat("riderR", r);
		PlayerPrefs.SetFloat("riderG", g);
		PlayerPrefs.SetFloat("riderB", b);
	}

	[Fact]
	public void MenuOpens()
	{
		Game game = new Game();
		PlayerPrefs.SetFloat("High Score", 500f);
		Rider(0f, 1f, 0f);
		Assert.Contains("sound titleMusic", game.Do("press Jump\nwait 1"));
		// Right after the skip the camera sits at z 1.8, and 69 more frames take it to -10 or
		// beyond, the slide that input waits for.
		Assert.Equal(new Vector3(0f, 1f, 1.8f), game["Main Camera"].transform.position);
		game.Do("wait 69");
		Assert.True(game["Main Camera"].transform.position.z <= -10f);
		// With no stored sound value the menus treat sound as on, store 5 and set the volume to 1.
		Assert.Equal("On", game.Text("soundOnOffText"));
		Assert.Equal(5, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("defaultRiderG"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("riderG"));
		// With these preferences stored the logo uses logoEgg, where a first run with nothing
		// stored gets logoReal.
		Assert.Equal("logoEgg", game.Get<Renderer>("logoImage").material.name);
		Assert.True(game.Shown("highScoreText"));
		Assert.Equal("High Score: 500", game.Text("highScoreText"));
	}

	[Fact]
	public void FirstRunHidesHighScoreAndUsesTheRealLogo()
	{
		Game game = new Game();
		game.Do(Game.Menus);
		Assert.False(game.Shown("highScoreText"));
		Assert.Equal("logoReal", game.Get<Renderer>("logoImage").material.name);
		// A first run writes the default rider colour, whose red is 1.
		Assert.Equal(1f, PlayerPrefs.GetFloat("riderR"));
	}

	[Fact]
	public void StoredMuteKeepsSoundOff()
	{
		Game game = new Game();
		PlayerPrefs.SetInt("sound", 7);
		game.Do(Game.Menus);
		Assert.Equal("Mute", game.Text("soundOnOffText"));
		Assert.Equal(7, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0f, AudioListener.volume);
	}

	[Theory]
	[InlineData("touch 640 360")]
	[InlineData("press Jump")]
	public void StartsANormalRide(string input)
	{
		Game game = new Game();
		game.Do(Game.Menus);
		TextMesh menuText = game.Get<TextMesh>("menu");
		// These statics are left as another ride might leave them, so the asserts show that
		// starting a ride restores speed 0.5, score 0 and training off.
		MovingRigScript.isTraining = true;
		MovingRigScript.bikeSpeed = 2f;
		PlayerScript.score = 9f;
		// Both a centre touch and Jump on the starting highlight print only the click and the
		// level3 load.
		Assert.Equal(new[] { "sound click", "scene level3" }, game.Do(input));
		Assert.Equal("Loading...", menuText.text);
		Assert.False(MovingRigScript.isTraining);
		Assert.Equal(0.5f, MovingRigScript.bikeSpeed);
		Assert.Equal(0f, PlayerScript.score);
	}

	[Theory]
	[InlineData("touch 100 360")]
	[InlineData("axis Horizontal 3 -1\npress Jump")]
	public void StartsTraining(string input)
	{
		Game game = new Game();
		game.Do(Game.Menus);
		// The tile colour statics are dirtied first, so the asserts show that starting training
		// writes its own tile palette.
		Tile1MaterialSwap.groundG = 0.3f;
		Tile1MaterialSwap.wallPhase = 0;
		Assert.Contains("scene level3", game.Do(input));
		Assert.True(MovingRigScript.isTraining);
		Assert.Equal(0.75f, MovingRigScript.bikeSpeed);
		Assert.Equal(1f, Tile1MaterialSwap.groundG);
		Assert.Equal(1f, Tile1MaterialSwap.wallB);
		Assert.Equal(2, Tile1MaterialSwap.wallPhase);
		Assert.Equal(1f, Tile1MaterialSwap.lavaR);
	}

	[Fact]
	public void OptionsPageOpensAndCloses()
	{
		Game game = new Game();
		game.Do(Options);
		Assert.True(game.Shown("optionsScreen"));
		Assert.False(game.Shown("mainMenu"));
		Assert.Equal(Highlighted, game.Colour("optionsScreenText1"));
		game.Do("press Back\nwait 1");
		Assert.True(game.Shown("mainMenu"));
		game.Do("axis Horizontal 3 1\nwait 1\npress Jump\nwait 1\npoint x\npress Jump\nwait 1");
		Assert.True(game.Shown("mainMenu"));
		// On a 1280 by 720 screen a touch at (1100, 360), right of centre, opens options, and one
		// at (1200, 700), the bottom-right corner, goes back.
		game.Do("touch 1100 360\nwait 1");
		Assert.True(game.Shown("optionsScreen"));
		game.Do("touch 1200 700\nwait 1");
		Assert.True(game.Shown("mainMenu"));
		Assert.False(game.Shown("optionsScreen"));
	}

	/// <summary>
	/// Two routes to the sound item: a touch at (300, 500) on the options page, or one stick-down
	/// to it and then Jump. Each use flips between Mute, stored as 7 with volume 0, and On, stored
	/// as 5 with volume 1.
	/// </summary>
	[Theory]
	[InlineData("touch 1100 360\nwait 1\ntouch 300 500", "wait 1\ntouch 300 500")]
	[InlineData("axis Horizontal 3 1\nwait 1\npress Jump\nwait 1\naxis Vertical 3 -1\nwait 1\npress Jump", "wait 1\npress Jump")]
	public void SoundToggles(string first, string again)
	{
		Game game = new Game();
		game.Do(Game.Menus + "\n" + first);
		Assert.Equal("Mute", game.Text("soundOnOffText"));
		Assert.Equal(7, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0f, AudioListener.volume);
		game.Do(again);
		Assert.Equal("On", game.Text("soundOnOffText"));
		Assert.Equal(5, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void RiderColourEditorSavesTheColour()
	{
		Game game = new Game();
		Rider(0.1f, 1f, 0f);
		game.Do(ColourEditor);
		Assert.True(game.Shown("R05"));
		// The editor's first Jump lowers red by 0.1, so 0.1 becomes 0 on the preview, while the
		// stored red stays 0.1 until riderColorText12 is chosen.
		game.Do("press Jump\nwait 1");
		Assert.Equal(new Color(0f, 1f, 0f), game.Colour("optionsRider"));
		// A swatch shows the rider colour with one channel replaced: R05 is red 0.5 with the
		// current green 1 and blue 0.
		Assert.Equal(new Color(0.5f, 1f, 0f), game.Colour("R05"));
		// The R marker sits on swatch R00 for red 0, and G03 lies three tenths of the way from G00
		// to G10, so the swatches are spaced evenly over 0 to 1.
		Assert.Equal(game["R00"].transform.position, game["R"].transform.position);
		Assert.Equal(Vector3.Lerp(game["G00"].transform.position, game["G10"].transform.position, 0.3f), game["G03"].transform.position);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("riderR"));
		game.Do("point riderColorText12\npress Jump\nwait 1");
		Assert.Equal(0f, PlayerPrefs.GetFloat("riderR"));
		Assert.Equal("logoEgg", game.Get<Renderer>("logoImage").material.name);
		Assert.True(game.Shown("optionsScreenText1"));
	}

	[Fact]
	public void ColourStepsStayWithinZeroAndOne()
	{
		Game game = new Game();
		Rider(1f, 0f, 0.5f);
		// Starting from red 1 and green 0, the two pointed steps push against those limits, and
		// the preview stays (1, 0, 0.5).
		game.Do(ColourEditor + "\npoint riderColorText03\npress Jump\nwait 1\npoint riderColorText05\npress Jump\nwait 1");
		Assert.Equal(new Color(1f, 0f, 0.5f), game.Colour("optionsRider"));
	}

	// Cancel shows the saved colour again; Back keeps the unsaved step on screen but stores nothing.
	[Theory]
	[InlineData("point riderColorText10\npress Jump", 0.5f)]
	[InlineData("press Back", 0.4f)]
	public void CancelAndBackStoreNothing(string leave, float shownRed)
	{
		Game game = new Game();
		Rider(0.5f, 0.5f, 0.5f);
		// One Jump lowers the preview's red from 0.5 to 0.4 before leaving, and the stored 0.5
		// survives either way out.
		game.Do(ColourEditor + "\npress Jump\nwait 1\n" + leave + "\nwait 1");
		Assert.True(game.Shown("optionsScreenText1"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("riderR"));
		Assert.Equal(shownRed, game.Colour("optionsRider").r, 3);
	}

	[Fact]
	public void CreditsScrollThenReturnToOptions()
	{
		Game game = new Game();
		// Two stick-downs from the first options item reach the credits. Ten frames after opening,
		// the scroll has risen from its rest at -2 to -1.6, and 1080 more frames run it out and
		// return to options.
		game.Do(Options + "\naxis Vertical 3 -1\nwait 1\naxis Vertical 3 -1\nwait 1\npress Jump\nwait 10");
		Assert.True(game.Shown("creditScreen"));
		Assert.Equal(-1.6f, game["creditScroll"].transform.position.y, 3);
		game.Do("wait 1080");
		Assert.True(game.Shown("optionsScreen"));
		Assert.False(game.Shown("creditScreen"));
		Assert.Equal(-2f, game["creditScroll"].transform.position.y);
	}

	[Theory]
	[InlineData("press Back")]
	[InlineData("press Jump")]
	[InlineData("touch 640 360")]
	public void CreditsLeaveEarly(string input)
	{
		Game game = new Game();
		// Back, Jump or a centre touch each end the credits early and put the scroll back at -2.
		game.Do(Options + "\naxis Vertical 3 -1\nwait 1\naxis Vertical 3 -1\nwait 1\npress Jump\nwait 10\n" + input + "\nwait 1");
		Assert.True(game.Shown("optionsScreen"));
		Assert.Equal(-2f, game["creditScroll"].transform.position.y);
	}

	/// <summary>
	/// Three stick-downs from the first options item reach the reset item, highlight 7 in the map
	/// below, and Jump opens the are-you-sure prompt.
	/// </summary>
	const string ResetPage = Options + "\naxis Vertical 3 -1\nwait 1\naxis Vertical 3 -1\nwait 1\naxis Vertical 3 -1\nwait 1\npress Jump\nwait 1";

	/// <summary>
	/// Preferences that a played game would leave, each different from the reset defaults asserted
	/// below.
	/// </summary>
	static void Played()
	{
		PlayerPrefs.SetFloat("High Score", 500f);
		PlayerPrefs.SetFloat("Record Distance", 3000f);
		PlayerPrefs.SetInt("continuesLeft", 1);
		Rider(0.2f, 0.2f, 0.2f);
	}

	[Fact]
	public void ResetClearsScoresAfterYes()
	{
		Game game = new Game();
		Played();
		game.Do(ResetPage);
		Assert.True(game.Shown("areYouSureText1"));
		// The prompt starts on areYouSureText4, where Jump changes nothing, and one push left
		// moves to the choice that clears.
		Assert.Equal(Highlighted, game.Colour("areYouSureText4"));
		game.Do("axis Horizontal 3 -1\nwait 1\npress Jump\nwait 1");
		Assert.Equal(0f, PlayerPrefs.GetFloat("High Score"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("Record Distance"));
		// Clearing zeroes the high score and record distance, restores the default rider (1, 0.5,
		// 0) and sets continues back to 4 in both the preference and the static.
		Assert.Equal(1f, PlayerPrefs.GetFloat("riderR"));
		Assert.Equal(new Color(1f, 0.5f, 0f), game.Colour("optionsRider"));
		Assert.Equal(4, PlayerPrefs.GetInt("continuesLeft"));
		Assert.Equal(4, PlayerScript.continuesLeft);
		Assert.True(game.Shown("optionsScreenText4"));
	}

	[Theory]
	[InlineData("press Jump")]
	[InlineData("press Back")]
	public void ResetNoOrBackChangesNothing(string input)
	{
		Game game = new Game();
		Played();
		game.Do(ResetPage + "\n" + input + "\nwait 1");
		Assert.True(game.Shown("optionsScreenText4"));
		Assert.Equal(500f, PlayerPrefs.GetFloat("High Score"));
		Assert.Equal(3000f, PlayerPrefs.GetFloat("Record Distance"));
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("riderR"));
	}

	[Fact]
	public void HighlightFollowsStickAndPointer()
	{
		Game game = new Game();
		// The stick moves, including one of only 0.3, end with the highlight on 3, which is
		// Options.
		game.Do(Game.Menus + "\n3 axis Horizontal 3 1\naxis Horizontal 3 0.3\naxis Horizontal 3 -1\nwait 1");
		Assert.Equal(3, game.Menu.highlightPosition);
		Assert.Equal(Highlighted, game.Colour("Options - text"));
		Assert.Equal(Plain, game.Colour("Start! - text"));
		Assert.Equal(new Color(0f, 1f, 0f), game.Colour("riderColorText05"));
		// Pointing at a new item clicks once; pointing at the same item again is silent, and an
		// item on the hidden options page is not taken, so the highlight stays 1.
		Assert.Equal(new[] { "sound click" }, game.Do("point How to play - text"));
		Assert.Empty(game.Do("point How to play - text\npoint optionsScreenText1"));
		Assert.Equal(1, game.Menu.highlightPosition);
		// A touch in the bottom-right corner turns highlights off, so the highlight returns to 0
		// and the options item shows plain white.
		game.Do("touch 1200 700\nwait 1");
		Assert.False(MenuScript.menuHighlights);
		Assert.Equal(0, game.Menu.highlightPosition);
		Assert.Equal(Plain, game.Colour("optionsScreenText1"));
	}

	[Fact]
	public void StickFollowsTheMenuMap()
	{
		Game game = new Game();
		game.Do(Options);
		// Each stick move must land on the listed highlight. Options uses 4 to 8, and the editor
		// uses 9 to 16 in two columns, where right goes from 9 to 10 and down adds 2.
		int[] optionsMap = { 5, 6, 7, 8, 4 };
		string[] optionsMoves = { "Vertical 3 -1", "Vertical 3 -1", "Vertical 3 -1", "Horizontal 3 1", "Horizontal 3 -1" };
		Assert.Equal(optionsMap, optionsMoves.Select(move => Step(game, move)));
		game.Do("press Jump\nwait 1");
		int[] editorMap = { 10, 12, 14, 16, 15, 13, 11, 9 };
		string[] editorMoves = { "Horizontal 3 1", "Vertical 3 -1", "Vertical 3 -1", "Vertical 3 -1", "Horizontal 3 -1", "Vertical 3 1", "Vertical 3 1", "Vertical 3 1" };
		Assert.Equal(editorMap, editorMoves.Select(move => Step(game, move)));
	}

	/// <summary>
	/// Makes one stick move, gives it a frame, and reads the highlight it left.
	/// </summary>
	static int Step(Game game, string move)
	{
		game.Do("axis " + move + "\nwait 1");
		return game.Menu.highlightPosition;
	}

	/// <summary>
	/// Each way of choosing training sets its own control method: a touch gives 1, key W then a
	/// mouse click gives 2, and the stick with Jump gives 3. Each method has its own hint textures
	/// and button label.
	/// </summary>
	[Theory]
	[InlineData("touch 100 360", 1, "dragToSteer2", "tapToJump2", "< BACK     NEXT >")]
	[InlineData("key w\npoint How to play - text\nclick", 2, "dragToSteer3", "tapToJump3", "< ESC     ENTER >")]
	[InlineData("axis Horizontal 3 -1\npress Jump", 3, "dragToSteer3", "tapToJump4", "< BACK     START >")]
	public void ControlMethodPicksTheHints(string input, int method, string steer, string jump, string label)
	{
		Game game = new Game();
		game.Do(Game.Menus + "\n" + input + "\nwait 1");
		Assert.Equal(method, MenuScript.controlMethod);
		Assert.Equal(steer, game.Get<Renderer>("dragToSteer").material.mainTexture.name);
		Assert.Equal(jump, game.Get<Renderer>("tapToJump").material.mainTexture.name);
		Assert.EndsWith(label, game.Text("trainingText"));
	}

	[Fact]
	public void HeldFingerActsOnce()
	{
		Game game = new Game();
		// Four more frames of the held touch at (300, 500) leave the sound on Mute after one flip,
		// so only the first frame of a hold acts.
		game.Do(Game.Menus + "\ntouch 1100 360\nwait 1\n4 touch 300 500");
		Assert.Equal("Mute", game.Text("soundOnOffText"));
	}

	[Fact]
	public void NothingActsBeforeTheCameraSlideEnds()
	{
		Game game = new Game();
		// These inputs come 30 frames after the skip, before the camera slide is done, so they
		// start nothing and the main menu stays up.
		Assert.DoesNotContain("scene level3", game.Do("press Jump\nwait 30\npress Jump\ntouch 640 360\nwait 1\nclick"));
		Assert.True(game.Shown("mainMenu"));
	}
}
