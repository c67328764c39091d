// Stand-in for the game engine's 2D physics, not the engine: box colliders centred on their
// transforms, rays and point tests against the enabled colliders of live objects.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 normal;
	}

	public static class Physics2D
	{
		static BoxCollider2D[] Boxes()
		{
			return Engine.Objects.SelectMany(o => o.GetComponents(typeof(BoxCollider2D))).Cast<BoxCollider2D>().Where(b => b.enabled).ToArray();
		}

		/// <summary>
		/// The nearest box that the ray enters within distance, with the outward normal of the face
		/// that it strikes; with no hit, collider is null.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y), nearest = float.PositiveInfinity;
			float[] from = { origin.x, origin.y }, along = { direction.x / length, direction.y / length };
			foreach (var box in Boxes().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
			{
				Vector2 centre = box.transform.position;
				float[] middle = { centre.x, centre.y }, half = { box.size.x / 2, box.size.y / 2 };
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				var normal = new Vector2();
				for (int axis = 0; axis < 2; axis++)
				{
					float low = middle[axis] - half[axis], high = middle[axis] + half[axis];
					if (along[axis] == 0)
					{
						if (from[axis] < low || from[axis] > high)
							leave = float.NegativeInfinity;
						continue;
					}
					float first = (low - from[axis]) / along[axis], second = (high - from[axis]) / along[axis];
					if (Math.Min(first, second) > enter)
					{
						enter = Math.Min(first, second);
						normal = axis == 0 ? new Vector2(-Math.Sign(along[0]), 0) : new Vector2(0, -Math.Sign(along[1]));
					}
					leave = Math.Min(leave, Math.Max(first, second));
				}
				if (enter >= 0 && enter <= leave && enter <= distance && enter < nearest)
				{
					nearest = enter;
					hit.collider = box;
					hit.normal = normal;
				}
			}
			return hit;
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Boxes().FirstOrDefault(b => Math.Abs(point.x - b.transform.position.x) <= b.size.x / 2 && Math.Abs(point.y - b.transform.position.y) <= b.size.y / 2);
		}
	}
}
