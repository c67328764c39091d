// Stand-in for the game engine, not the engine: camera, renderers, text and sound. Nothing is drawn
// or played: sprites and clips are named blank placeholders, and a played clip prints its name.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor;

		/// <summary>
		/// The camera on the object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get { return Engine.Objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		internal float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var centre = transform.position;
			return new Vector3(centre.x + (position.x / Screen.width * 2 - 1) * HalfWidth, centre.y + (position.y / Screen.height * 2 - 1) * orthographicSize, centre.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var centre = transform.position;
			return new Vector3(((position.x - centre.x) / HalfWidth + 1) / 2 * Screen.width, ((position.y - centre.y) / orthographicSize + 1) / 2 * Screen.height, position.z - centre.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play()
		{
			Console.WriteLine("sound " + clip.name + (volume == 0 ? " (muted)" : ""));
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
