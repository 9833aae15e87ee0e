/*
 * The intro splash plays and moves on to the menus, or is skipped.
 */
using UnityEngine;
using Xunit;

public class IntroTests
{
	[Fact]
	public void IntroPlaysThenLoadsMenus()
	{
		// Twenty-seven frames leave the fade at alpha 0.26 and the menus not yet loaded, and the
		// 28th frame loads them.
		Game game = new Game();
		string[] lines = game.Do("wait 27");
		Assert.DoesNotContain("scene menus", lines);
		Assert.Equal(0.26f, game.Get<Renderer>("fadeToBlack").material.color.a, 3);
		Assert.False(game.Get<Renderer>("loadingText").enabled);
		// Set to values other than false and 0, so the asserts below show that loading the menus
		// puts both statics back.
		MenuScript.menuHighlights = true;
		MenuScript.controlMethod = 2;
		Assert.Contains("scene menus", game.Do("wait 1"));
		Assert.False(MenuScript.menuHighlights);
		Assert.Equal(0, MenuScript.controlMethod);
	}

	[Theory]
	[InlineData("press Jump", true)]
	[InlineData("touch 640 360", false)]
	public void SkipLoadsMenus(string input, bool highlights)
	{
		Game game = new Game();
		// Starts from the opposite value, so the assert shows that a Jump press turns highlights
		// on and a touch turns them off.
		MenuScript.menuHighlights = !highlights;
		Assert.Equal(new[] { "scene menus", "sound titleMusic" }, game.Do(input + "\nwait 1"));
		Assert.Equal(highlights, MenuScript.menuHighlights);
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(7, false)]
	public void StoredSoundSetsTheSoundState(int stored, bool on)
	{
		Game game = new Game();
		PlayerPrefs.SetInt("sound", stored);
		// Preset to the opposite value, so one frame must read a stored 5 as sound on and a stored
		// 7 as mute.
		MenuScript.soundOnOffState = !on;
		game.Do("wait 1");
		Assert.Equal(on, MenuScript.soundOnOffState);
	}
}
