using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the game as example/ does, with its saved prefs in a temporary file and its printout kept.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected string Printed { get { return output.ToString(); } }

	protected void Launch(string saved = "", int width = 1080, int height = 1920)
	{
		File.WriteAllText(prefs, saved);
		PlayerPrefs.path = prefs;
		MoveOnOff.moved = false;
		Console.SetOut(output);
		Program.Start(width, height);
	}

	protected string Saved()
	{
		return File.ReadAllText(prefs);
	}

	protected void Forget()
	{
		output.GetStringBuilder().Clear();
	}

	protected static void Tap(string name)
	{
		Assert.True(Program.Tap(name), name + " is not in view");
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Sprite(string name)
	{
		return Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	protected static bool Shown(string name)
	{
		return Find(name).GetComponent<Renderer>().enabled;
	}

	/// <summary>
	/// Where the object stands on the game screen, in cells from its centre; a slide ends within
	/// 1e-5 of its cell.
	/// </summary>
	protected static (float, float) At(string name)
	{
		var offset = Find(name).transform.position - Find("grid2(Clone)").transform.position;
		return (MathF.Round(offset.x, 3), MathF.Round(offset.y, 3));
	}

	protected static void AssertOn(string screen)
	{
		var clone = Find(screen + "(Clone)");
		Assert.True(clone, screen + " is not in the scene");
		Assert.Equal((clone.transform.position.x, clone.transform.position.y), (Camera.main.transform.position.x, Camera.main.transform.position.y));
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
