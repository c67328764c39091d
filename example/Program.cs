// The engine's part for a console: builds the scene, runs frames and plays the game from typed
// commands, printing what the camera shows in place of a renderer.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Builds the scene for a screen of width x height pixels and runs the first frames.
	/// </summary>
	public static void Start(int width, int height)
	{
		Scene.Build(width, height);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// Taps the centre of the object of that name in the camera's view, then runs a second of
	/// frames so that slides and reloads are over; false when no such object is in view.
	/// </summary>
	public static bool Tap(string name)
	{
		var target = InView().FirstOrDefault(o => o.name == name);
		if (target == null)
			return false;
		Engine.Tap(target.transform.position);
		for (int i = 0; i < 60 && !Engine.HasQuit; i++)
			Engine.Frame();
		return true;
	}

	static GameObject[] InView()
	{
		return Engine.Objects.Where(o => o.GetComponent<Renderer>() is Renderer r && r.enabled && Engine.InView(o)).ToArray();
	}

	static string Number(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		var camera = Camera.main.transform.position;
		var colour = Camera.main.backgroundColor;
		Console.WriteLine("-- camera at (" + Number(camera.x) + ", " + Number(camera.y) + "), background "
			+ string.Join(",", new[] { colour.r, colour.g, colour.b }.Select(c => Math.Round(c * 255))) + ", shows:");
		foreach (var shown in InView())
		{
			var words = shown.GetComponent<TextMesh>();
			var sprite = shown.GetComponent<SpriteRenderer>();
			var position = shown.transform.position;
			Console.WriteLine("  " + shown.name + "  " + (words != null ? "\"" + words.text.Replace("\n", " / ") + "\"" : sprite.sprite.name)
				+ "  (" + Number(position.x) + ", " + Number(position.y) + ")");
		}
	}

	public static void Main(string[] args)
	{
		Start(args.Length > 1 ? int.Parse(args[0]) : 1080, args.Length > 1 ? int.Parse(args[1]) : 1920);
		Show();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words[0] == "tap")
			{
				if (!Tap(words[1]))
					Console.WriteLine(words[1] + " is not in view");
			}
			else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
				Engine.Press(key);
			else
			{
				if (words.Length > 0)
					Console.WriteLine("commands: tap NAME, key Escape");
				continue;
			}
			if (!Engine.HasQuit)
				Show();
		}
		if (Engine.HasQuit)
			Console.WriteLine("quit");
	}
}
