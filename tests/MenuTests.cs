/*
 * Checks first-run prefs, camera zoom, menu screens, level icons, sound, background colours and
 * quitting. Each test launches with chosen prefs text and screen sizes, taps named buttons, and
 * reads the camera, sprites and saved prefs file. AssertOn compares the camera's x and y with a
 * screen's clone, which is how each test tells which screen is showing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstRunSavesDefaultsAndZoomFollowsTheScreen()
	{
		Launch();
		Assert.Contains("Levels=2", Saved());
		Assert.Contains("CurrentLevel=0", Saved());
		Assert.Contains("Rate=0", Saved());
		AssertOn("MainMenu");
		// At the default 1080x1920 portrait size the zoom is 5.9, not 1920/1080*3.7 ≈ 6.58. A
		// 1920x1080 screen gives 1080/1920*3.7 ≈ 2.08, and a square one exactly 3.7.
		Assert.Equal(5.9f, Camera.main.orthographicSize);
		Launch(width: 1920, height: 1080);
		Assert.Equal(1080f / 1920 * 3.7f, Camera.main.orthographicSize);
		Launch(width: 1000, height: 1000);
		Assert.Equal(3.7f, Camera.main.orthographicSize);
	}

	[Fact]
	public void EachMenuButtonPutsTheCameraOnItsScreenAndLeavesOnlyThatScreen()
	{
		Launch();
		foreach (var (button, screen) in new[] { ("options", "optionsMenu"), ("toMainMenu", "MainMenu"), ("selectLevel", "level1_20"),
			("toLevel21_40", "level21_40"), ("toLevel41_60", "level41_60"), ("toLevel61_80", "level61_80"), ("toLevel1_20", "level1_20"), ("toMainMenu", "MainMenu") })
		{
			Tap(button);
			AssertOn(screen);
			// Exactly one clone must remain after every tap, so the old screen is gone once the
			// new one shows.
			Assert.Single(Engine.Objects, o => o.name.EndsWith("(Clone)"));
		}
	}

	[Fact]
	public void IconsBelowLevelsAreUnlockedAndStartTheirLevel()
	{
		Launch("Levels=3\n");
		Tap("selectLevel");
		Assert.Equal("iconUnlocked", Sprite("2"));
		Assert.Equal("iconLocked", Sprite("3"));
		// With Levels=3 icon 3 is locked, so tapping it leaves the camera on the first page.
		Tap("3");
		AssertOn("level1_20");
		Tap("2");
		AssertOn("grid2");
		Assert.True(Find("Level2(Clone)"));
		Assert.Contains("CurrentLevel=2", Saved());
	}

	[Fact]
	public void StartResumesAtTheHighestUnlockedLevelButNeverPast26()
	{
		Launch("Levels=5\n");
		Tap("start");
		Assert.True(Find("Level4(Clone)"));
		Launch("Levels=40\n");
		Tap("start");
		// Start opens the level one below Levels, so 5 gives level 4. But 40 is held to level 26,
		// and the saved Levels drops to 27.
		Assert.True(Find("Level26(Clone)"));
		Assert.Contains("Levels=27", Saved());
	}

	[Fact]
	public void SoundButtonMutesBothSourcesAndRestoresThem()
	{
		Launch();
		Tap("options");
		var sources = Find("Main Camera").GetComponents(typeof(AudioSource)).Cast<AudioSource>().ToArray();
		Assert.Equal("soundOn", Sprite("SoundOnOff"));
		Tap("SoundOnOff");
		Assert.Equal("soundOff", Sprite("SoundOnOff"));
		Assert.All(sources, s => Assert.Equal(0, s.volume));
		Tap("SoundOnOff");
		Assert.Equal("soundOn", Sprite("SoundOnOff"));
		Assert.All(sources, s => Assert.Equal(1, s.volume));
	}

	[Fact]
	public void EachSwatchSetsItsBackgroundColour()
	{
		Launch();
		Tap("options");
		var colours = new[] { new Color32(184, 203, 218, 5), new Color32(215, 190, 130, 5), new Color32(170, 210, 170, 255),
			new Color32(240, 240, 240, 255), new Color32(200, 200, 200, 255), new Color32(160, 160, 160, 255) };
		for (int i = 0; i < 6; i++)
		{
			Tap("color" + (i + 1));
			// Color32 converts to Color by dividing each channel by 255, so the alpha of 5 in the
			// first two swatches is compared as 5/255.
			Assert.Equal((Color)colours[i], Camera.main.backgroundColor);
		}
	}

	[Fact]
	public void EscapeAndTheExitButtonQuit()
	{
		Launch();
		Engine.Press(KeyCode.Escape);
		Assert.True(Engine.HasQuit);
		Launch();
		Tap("exit");
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void ButtonsOutOfViewLoseTheirColliderAndTheDestroyerGoes()
	{
		Launch("Levels=5\nRate=0\nRateCounter=4\n");
		Tap("start");
		Assert.Contains("Destroy", Printed);
		// The collider is fetched before the screen changes, so the same component is checked
		// after leaving the level and coming back.
		var restart = Find("RestartLevel").GetComponent<Collider2D>();
		Tap("a4");
		Tap("NextButton");
		Assert.False(restart.enabled);
		// The rate screen is in view after this Next, since Tap asserts its button can be tapped.
		// Tapping it returns to the level and turns Restart's collider back on.
		Tap("RateButton");
		Assert.True(restart.enabled);
	}
}
