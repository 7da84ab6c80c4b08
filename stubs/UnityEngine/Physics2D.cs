// Plain stand-in for Unity's 2D physics, written from the calls of the game's scripts and of the player: boxes that do
// not turn, bodies that fall and stop where they would overlap, contacts, triggers and rays. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Component {
		public bool isTrigger;
		internal Rigidbody2D body;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	/// <summary>
	/// Only None here; Unity also defines freeze options, and Step ignores constraints.
	/// </summary>
	public enum RigidbodyConstraints2D {
		None
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public RigidbodyConstraints2D constraints;
	}

	/// <summary>
	/// Only the other collider is carried; Unity's Collision2D also gives contacts and relative
	/// velocity.
	/// </summary>
	public class Collision2D {
		public Collider2D collider;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>(), overlaps = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) {
			ignored.Add((layer1, layer2));
			ignored.Add((layer2, layer1));
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) {
			return (from c in Colliders() where c.gameObject.layer != 2 let d = Enter(c, origin, direction) where d <= distance orderby d select new RaycastHit2D { collider = c }).ToArray();
		}

		static List<Collider2D> Colliders() {
			List<Collider2D> all = Object.FindObjectsOfType<Collider2D>().ToList();
			foreach (Collider2D c in all) {
				Transform t = c.transform;
				while (t != null && t.GetComponent<Rigidbody2D>() == null)
					t = t.parent;
				c.body = t == null ? null : t.GetComponent<Rigidbody2D>();
			}
			return all;
		}

		internal static void Step(float dt) {
			List<Collider2D> all = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Rigidbody2D b in all.Select(c => c.body).Where(b => b != null).Distinct().ToList()) {
				List<Collider2D> mine = all.FindAll(c => c.body == b && !c.isTrigger);
				b.velocity.y -= 9.81f * b.gravityScale * dt;
				if (Blocked(b.transform, new Vector3(b.velocity.x * dt, 0), mine, all, now))
					b.velocity.x = 0;
				if (Blocked(b.transform, new Vector3(0, b.velocity.y * dt), mine, all, now))
					b.velocity.y = 0;
			}
			// Only enter messages for blocked moves are sent; Unity also sends OnCollisionStay2D
			// and OnCollisionExit2D.
			foreach ((Collider2D, Collider2D) p in now.Except(contacts).ToList()) {
				Send(p.Item1, "OnCollisionEnter2D", new Collision2D { collider = p.Item2 });
				Send(p.Item2, "OnCollisionEnter2D", new Collision2D { collider = p.Item1 });
			}
			contacts = now;
			HashSet<(Collider2D, Collider2D)> inside = new HashSet<(Collider2D, Collider2D)>(from t in all where t.isTrigger from o in all where Touch(t, o) select (t, o));
			foreach ((Collider2D, Collider2D) p in inside.Except(overlaps).ToList())
				Trigger(p, "OnTriggerEnter2D");
			foreach ((Collider2D, Collider2D) p in overlaps.Except(inside).ToList())
				Trigger(p, "OnTriggerExit2D");
			overlaps = inside;
		}

		// An axis move that makes one of the body's colliders overlap another solid collider is undone.
		static bool Blocked(Transform body, Vector3 step, List<Collider2D> mine, List<Collider2D> all, HashSet<(Collider2D, Collider2D)> now) {
			if (step.x == 0 && step.y == 0)
				return false;
			List<(Collider2D, Collider2D)> before = Hits(mine, all);
			body.position += step;
			List<(Collider2D, Collider2D)> added = Hits(mine, all).Except(before).ToList();
			if (added.Count == 0)
				return false;
			body.position -= step;
			now.UnionWith(added);
			return true;
		}

		static List<(Collider2D, Collider2D)> Hits(List<Collider2D> mine, List<Collider2D> all) {
			return (from m in mine from o in all where !o.isTrigger && Touch(m, o) select (m, o)).ToList();
		}

		static bool Touch(Collider2D a, Collider2D b) {
			if (a.body == b.body || ignored.Contains((a.gameObject.layer, b.gameObject.layer)))
				return false;
			// Boxes are axis-aligned at the object's centre and ignore rotation and scale, while
			// Unity's BoxCollider2D follows both and its offset.
			Vector2 d = a.transform.position - b.transform.position, size = Size(a) + Size(b);
			return Math.Abs(d.x) < size.x / 2 - 0.001f && Math.Abs(d.y) < size.y / 2 - 0.001f;
		}

		static Vector2 Size(Collider2D c) {
			return ((BoxCollider2D)c).size;
		}

		static void Trigger((Collider2D, Collider2D) p, string message) {
			Send(p.Item2, message, p.Item1);
			Send(p.Item1, message, p.Item2);
		}

		// A message goes to the collider's object and to its body's object.
		static void Send(Collider2D to, string message, object arg) {
			to.gameObject.SendMessage(message, arg);
			if (to.body != null && to.body.gameObject != to.gameObject)
				to.body.gameObject.SendMessage(message, arg);
		}

		// How far along the ray its box begins, by the slab method.
		static float Enter(Collider2D c, Vector2 origin, Vector2 direction) {
			Vector2 centre = c.transform.position, half = Size(c) * 0.5f;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 2; i++) {
				float from = origin[i] - centre[i];
				if (direction[i] == 0) {
					if (Math.Abs(from) > half[i])
						return float.MaxValue;
					continue;
				}
				float t1 = (-half[i] - from) / direction[i], t2 = (half[i] - from) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.MaxValue;
		}
	}
}
