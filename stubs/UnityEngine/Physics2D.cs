// Stand-in for the Unity engine's 2D physics: box and circle colliders sized by their transform's
// scale (rotation is ignored), Rigidbody2D, trigger messages and OverlapPoint. Nothing is simulated
// beyond the overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		internal abstract bool Contains(Vector2 point);
		internal Vector2 center => transform.position;
		internal bool live => enabled && !destroyed && gameObject.activeInHierarchy;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);

		internal Vector2 halfSize
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Vector2(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2);
			}
		}

		internal override bool Contains(Vector2 point) =>
			Math.Abs(point.x - center.x) <= halfSize.x && Math.Abs(point.y - center.y) <= halfSize.y;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;

		internal float worldRadius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));

		internal override bool Contains(Vector2 point) => Vector2.Distance(point, center) <= worldRadius;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic { get; set; }
	}

	public static class Physics2D
	{
		static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		/// <summary>The newest enabled collider under the point, or null.</summary>
		public static Collider2D OverlapPoint(Vector2 point) =>
			Object.FindObjectsOfType<Collider2D>().Where(c => c.live && c.Contains(point)).OrderBy(c => c.GetInstanceID()).LastOrDefault();

		internal static void Clear()
		{
			ignored.Clear();
			touching.Clear();
		}

		/// <summary>
		/// Sends OnTriggerEnter2D to both objects of each pair of colliders that began to overlap this
		/// frame, where at least one of the two has a Rigidbody2D.
		/// </summary>
		internal static void Step()
		{
			// Every overlap counts as a trigger here and only OnTriggerEnter2D is sent; Unity
			// sends trigger messages only when one of the colliders is a trigger, and sends
			// OnTriggerStay2D and OnTriggerExit2D as well.
			var colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.live).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || ignored.Contains((a, b)) || !Overlap(a, b)) continue;
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Engine.SendAll(a.gameObject, "OnTriggerEnter2D", b);
					Engine.SendAll(b.gameObject, "OnTriggerEnter2D", a);
				}
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D ca && b is CircleCollider2D cb) return Vector2.Distance(ca.center, cb.center) <= ca.worldRadius + cb.worldRadius;
			if (a is BoxCollider2D ba && b is BoxCollider2D bb)
				return Math.Abs(ba.center.x - bb.center.x) <= ba.halfSize.x + bb.halfSize.x && Math.Abs(ba.center.y - bb.center.y) <= ba.halfSize.y + bb.halfSize.y;
			var box = (a as BoxCollider2D) ?? (BoxCollider2D)b;
			var circle = (a as CircleCollider2D) ?? (CircleCollider2D)b;
			var nearest = new Vector2(
				Math.Clamp(circle.center.x, box.center.x - box.halfSize.x, box.center.x + box.halfSize.x),
				Math.Clamp(circle.center.y, box.center.y - box.halfSize.y, box.center.y + box.halfSize.y));
			return Vector2.Distance(nearest, circle.center) <= circle.worldRadius;
		}
	}
}
