/*
 * Drives the puzzle board through Play's helpers. Each test launches the game with chosen saved
 * prefs, taps objects by name, then checks cell positions from At, sprite names, renderer
 * visibility, the printed log and the saved prefs file. Scene.AddSingle and Scene.AddDouble place
 * extra blocks at cell offsets on the loaded level, so a rule can be tried on a known layout. Each
 * Launch rewrites the prefs file, so a second Launch within one method starts over from the given
 * text.
 */
using UnityEngine;
using Xunit;

public class BoardTests : Play
{
	[Fact]
	public void TapPullsTheNearestBlockOnEachSideAndALockedBlockOnlyErrs()
	{
		Launch();
		Tap("start");
		var level = Find("Level1(Clone)").transform;
		Scene.AddSingle(level, "left", -2, -1);
		Scene.AddSingle(level, "right", 2, -1);
		Scene.AddSingle(level, "beyond", 3, -1);
		Scene.AddSingle(level, "below", 0, -3);
		// Clearing the log here leaves only what the locked tap prints for the assertion below,
		// and Replace strips carriage returns so a CRLF ending compares equal.
		Forget();
		Tap("b1");
		Assert.Equal("sound error\n", Printed.Replace("\r", ""));
		Assert.Equal((0f, 1f), At("b1"));
		// a1 stands at (0, -1), so the nearest block on each of its four lines moves one cell
		// toward it: left goes from -2 to -1 and below from -3 to -2, while beyond at 3 stays
		// behind right.
		Tap("a1");
		Assert.Equal((0f, 0f), At("b1"));
		Assert.Equal((-1f, -1f), At("left"));
		Assert.Equal((1f, -1f), At("right"));
		Assert.Equal((3f, -1f), At("beyond"));
		Assert.Equal((0f, -2f), At("below"));
		Assert.Equal((0f, -1f), At("a1"));
	}

	[Fact]
	public void APullStopsWhereABlockFillsTheCellForEitherCellOfADouble()
	{
		Launch();
		Tap("start");
		Find("b1").SendMessage("MoveRight");
		Assert.False(MoveOnOff.moved);
		Launch("Levels=3\n");
		Tap("start");
		Scene.AddSingle(Find("Level2(Clone)").transform, "blocker", 1, 0);
		Tap("a2");
		// d2 is a double, so At gives the centre between its two cells, hence the half cell in x.
		Assert.Equal((0.5f, 1f), At("d2"));
	}

	[Fact]
	public void LockCheckLocksWhileAnySideTouchesAndUnlocksOnlyWithAllFourFree()
	{
		Launch();
		Tap("start");
		var level = Find("Level1(Clone)").transform;
		Scene.AddSingle(level, "single", -2, 3);
		Scene.AddDouble(level, "double", -2, -2);
		var camera = Find("Main Camera");
		foreach (var (block, locked, sides) in new[] {
			("single", "locked", new[] { (-1f, 3f), (-3f, 3f), (-2f, 4f), (-2f, 2f) }),
			("double", "doubleLocked", new[] { (0f, -2f), (-3f, -2f), (-2f, -1f), (-1f, -1f), (-2f, -3f), (-1f, -3f) }) })
			foreach (var (x, y) in sides)
			{
				var side = Scene.AddSingle(level, "side", x, y);
				camera.SendMessage("Lock");
				Assert.Equal(locked, Sprite(block));
				Object.Destroy(side.gameObject);
				// Unity destroys an object only at the end of a frame, so a frame must pass before
				// the second Lock can see the side cell as free.
				Engine.Frame();
				camera.SendMessage("Lock");
				Assert.NotEqual(locked, Sprite(block));
			}
	}

	[Fact]
	public void CoveringEveryDotSolvesTheLevelAndRaisesLevelsOnlyFromTheHighest()
	{
		Launch("Levels=3\n");
		Tap("start");
		Tap("d2");
		Assert.False(Shown("NextButton"));
		Assert.DoesNotContain("levelComplete", Printed);
		Launch("Levels=3\n");
		Tap("start");
		Tap("a2");
		Assert.All(GameObject.FindGameObjectsWithTag("Dot"), d => Assert.Equal("dotActive", d.GetComponent<SpriteRenderer>().sprite.name));
		Assert.True(Shown("NextButton"));
		Assert.Contains("sound levelComplete", Printed);
		Assert.Contains("Levels=4", Saved());
		Launch("Levels=3\n");
		// Replaying level 1 with Levels=3 still solves it, but Levels is raised only when the
		// level solved is the highest unlocked one, as level 2 was above.
		Tap("selectLevel");
		Tap("1");
		Tap("a1");
		Assert.True(Shown("NextButton"));
		Assert.Contains("Levels=3", Saved());
		// Level 80 lies behind the free version's check, so its rule is tried on level 1's board.
		Launch();
		Tap("start");
		PlayerPrefs.SetInt("CurrentLevel", 80);
		Tap("a1");
		Assert.False(Shown("NextButton"));
	}

	[Fact]
	public void RestartReloadsTheLevelAsItBeganAndNextLoadsTheFollowingOne()
	{
		Launch();
		Tap("start");
		Tap("a1");
		Tap("RestartLevel");
		Assert.Equal((0f, 1f), At("b1"));
		Assert.Equal("dot", Sprite("Dot"));
		Assert.False(Shown("NextButton"));
		Tap("a1");
		Tap("NextButton");
		// GameObject.Find returns null when nothing matches, and a Unity Object converts to false
		// when null, so these asserts check presence.
		Assert.False(Find("Level1(Clone)"));
		Assert.True(Find("Level2(Clone)"));
		Assert.Equal("level2", Sprite("levelCounter"));
	}

	[Fact]
	public void HintShowsTheNextMoveAndAWrongTapTurnsTheSolveButtonOff()
	{
		Launch();
		Tap("start");
		Tap("SolveButton");
		Assert.True(Shown("Helper"));
		Assert.Equal(At("a1"), At("Helper"));
		Tap("a1");
		Assert.False(Shown("Helper"));
		Assert.Equal("solveActive", Sprite("SolveButton"));
		Tap("NextButton");
		Tap("SolveButton");
		// d2 is not the hinted move, so the tap hides the hint and turns the solve button's sprite
		// to inactive.
		Tap("d2");
		Assert.False(Shown("Helper"));
		Assert.Equal("solveInactive", Sprite("SolveButton"));
		Tap("RestartLevel");
		var solver = Find("solver");
		// After AddName and Convert with d2, the hint points at d2.
		solver.SendMessage("AddName", "d2");
		solver.SendMessage("Convert");
		Tap("SolveButton");
		Assert.Equal(At("d2"), At("Helper"));
	}
}
