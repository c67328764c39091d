// The engine's part, in place of an engine scene: builds the objects that the game's scripts find
// by name, with blank placeholder sprites and clips named after what they stand for.
using System;
using UnityEngine;

public static class Scene
{
	public static void Build(int width, int height)
	{
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		var cam = camera.AddComponent<Cam>();
		var audio = camera.AddComponent<Audio>();
		audio.iconsClick = new AudioClip("iconsClick");
		audio.unitsClick = new AudioClip("unitsClick");
		audio.levelComplete = new AudioClip("levelComplete");
		audio.error = new AudioClip("error");
		camera.AddComponent<AudioSource>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<MoveOnOff>();
		camera.AddComponent<Exit>();
		camera.AddComponent<AdService>();
		var helper = new GameObject("Helper").AddComponent<SpriteRenderer>();
		helper.sprite = new Sprite("helper");
		helper.enabled = false;

		var menu = Panel("MainMenu", 0, 0);
		foreach (var (name, y) in new[] { ("start", 2f), ("selectLevel", 1f), ("options", 0f), ("GetIt", -1f), ("exit", -2f) })
			Button(menu, name, 0, y);
		Item(menu, "splash", 0, 4).AddComponent<Destroyer>();
		cam.mainMenu = Engine.Prefab(menu.gameObject);

		var options = Panel("optionsMenu", 10, 0);
		var sound = Button(options, "SoundOnOff", 0, 3);
		sound.soundOn = new Sprite("soundOn");
		sound.soundOff = new Sprite("soundOff");
		for (int i = 0; i < 6; i++)
			Item(options, "color" + (i + 1), i % 3 - 1, 1 - i / 3).AddComponent<ColorPick>();
		Button(options, "toMainMenu", 0, -3);
		cam.optionsMenu = Engine.Prefab(options.gameObject);

		var select = new Transform[4];
		for (int s = 0; s < 4; s++)
		{
			var name = "level" + (20 * s + 1) + "_" + (20 * s + 20);
			var panel = Panel(name, 20 + 10 * (s % 2) - 20 * (s / 2), 15 * (s / 2));
			for (int i = 0; i < 20; i++)
			{
				var icon = Item(panel, (20 * s + i + 1).ToString(), i % 4 - 1.5f, 3 - i / 4).AddComponent<Level>();
				icon.locked = new Sprite("iconLocked");
				icon.unlocked = new Sprite("iconUnlocked");
			}
			for (int other = 0; other < 4; other++)
				if (other != s)
					Button(panel, "toLevel" + (20 * other + 1) + "_" + (20 * other + 20), other - 1.5f, -3);
			Button(panel, "toMainMenu", 0, -4.5f);
			select[s] = Engine.Prefab(panel.gameObject);
		}
		cam.level1_20 = select[0];
		cam.level21_40 = select[1];
		cam.level41_60 = select[2];
		cam.level61_80 = select[3];

		var grid = Panel("grid2", 20, 15);
		var solve = Button(grid, "SolveButton", -1.5f, -4);
		solve.solveActive = solve.GetComponent<SpriteRenderer>().sprite = new Sprite("solveActive");
		solve.solveInactive = new Sprite("solveInactive");
		Button(grid, "RestartLevel", -0.5f, -4);
		var next = Button(grid, "NextButton", 0.5f, -4);
		next.GetComponent<SpriteRenderer>().enabled = false;
		next.collider2D.enabled = false;
		Button(grid, "toMainMenu", 1.5f, -4);
		var counter = Item(grid, "levelCounter", 0, 4.5f).AddComponent<LevelCounter>();
		counter.sprite = new Sprite[80];
		for (int i = 0; i < 80; i++)
			counter.sprite[i] = new Sprite("level" + (i + 1));
		cam.grid2 = Engine.Prefab(grid.gameObject);

		var rate = Panel("RateGame", 30, 15);
		Button(rate, "RateButton", 0, 0);
		Button(rate, "NotNowButton", 0, -1);
		cam.rateMenu = Engine.Prefab(rate.gameObject);

		var buy = Panel("BuyGame", 0, 30);
		var words = Item(buy, "text", 0, 2);
		words.AddComponent<TextMesh>();
		words.AddComponent<text>();
		Button(buy, "GetItButton", 0, 0);
		Button(buy, "NotNowButton", 0, -1);
		cam.buyMenu = Engine.Prefab(buy.gameObject);

		for (int n = 1; n <= 80; n++)
			Resources.Register("Level" + n, Engine.Prefab(Board(n, grid.position).gameObject));
	}

	/// <summary>
	/// Odd levels: tapping aN pulls bN onto the dot, while cN starts locked beside bN. Even levels:
	/// tapping aN pulls the double block dN onto two dots.
	/// </summary>
	static Transform Board(int n, Vector3 position)
	{
		var level = new GameObject("Level" + n).transform;
		level.position = position;
		AddSingle(level, "a" + n, 0, -1);
		if (n % 2 == 1)
		{
			AddSingle(level, "b" + n, 0, 1);
			AddSingle(level, "c" + n, 1, 1);
			AddDot(level, 0, 0);
		}
		else
		{
			AddDouble(level, "d" + n, 0, 1);
			AddDot(level, 0, 0);
			AddDot(level, 1, 0);
		}
		var solver = Child(level, "solver", 0, 0).AddComponent<Autosolver>();
		solver.solver = new[] { "a" + n };
		return level;
	}

	public static Single AddSingle(Transform level, string name, float x, float y)
	{
		var block = Block(level, name, x, y, "unlocked");
		var single = block.AddComponent<Single>();
		single.sprLocked = new Sprite("locked");
		single.sprUnlocked = block.GetComponent<SpriteRenderer>().sprite;
		return single;
	}

	/// <summary>
	/// A block over two cells, the left one at x, y; ray1 and ray2 sit over its left and right cell.
	/// </summary>
	public static Double AddDouble(Transform level, string name, float x, float y)
	{
		var block = Block(level, name, x + 0.5f, y, "doubleUnlocked");
		block.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
		var script = block.AddComponent<Double>();
		script.sprLocked = new Sprite("doubleLocked");
		script.sprUnlocked = block.GetComponent<SpriteRenderer>().sprite;
		script.ray1 = Child(block.transform, "ray1", -0.5f, 0).transform;
		script.ray2 = Child(block.transform, "ray2", 0.5f, 0).transform;
		return script;
	}

	static GameObject Block(Transform level, string name, float x, float y, string unlocked)
	{
		var block = Child(level, name, x, y);
		block.tag = "Unit";
		block.layer = 8;
		block.AddComponent<SpriteRenderer>().sprite = new Sprite(unlocked);
		block.AddComponent<BoxCollider2D>();
		return block;
	}

	static void AddDot(Transform level, float x, float y)
	{
		var spot = Child(level, "Dot", x, y);
		spot.tag = "Dot";
		var script = spot.AddComponent<dot>();
		spot.AddComponent<SpriteRenderer>().sprite = script.a = new Sprite("dot");
		script.dotActive = new Sprite("dotActive");
	}

	static Transform Panel(string name, float x, float y)
	{
		var panel = new GameObject(name).transform;
		panel.position = new Vector3(x, y, 0);
		return panel;
	}

	static GameObject Child(Transform parent, string name, float x, float y)
	{
		var child = new GameObject(name);
		child.transform.position = parent.position + new Vector3(x, y, 0);
		child.transform.parent = parent;
		return child;
	}

	static GameObject Item(Transform parent, string name, float x, float y)
	{
		var item = Child(parent, name, x, y);
		item.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		item.AddComponent<BoxCollider2D>();
		return item;
	}

	static buttons Button(Transform parent, string name, float x, float y)
	{
		return Item(parent, name, x, y).AddComponent<buttons>();
	}
}
