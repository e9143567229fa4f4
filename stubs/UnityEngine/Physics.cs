// Stands in for the Unity engine's orthographic cameras and its 3D and 2D physics: colliders are
// boxes around their transforms, bodies move by their velocity.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		/// <summary>
		/// Every camera projects orthographically here, while a Unity camera is perspective unless
		/// it is set otherwise.
		/// </summary>
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get { return Player.Find<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera"); }
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			return new Vector3 (rect.x * Screen.width + ((p.x - c.x) / (orthographicSize * w / h) + 1) * w / 2,
				rect.y * Screen.height + ((p.y - c.y) / orthographicSize + 1) * h / 2, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			return new Vector3 (c.x + ((p.x - rect.x * Screen.width) * 2 / w - 1) * orthographicSize * w / h,
				c.y + ((p.y - rect.y * Screen.height) * 2 / h - 1) * orthographicSize, c.z + p.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (p.x, p.y, 0)), new Vector3 (0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		// How far along the ray the box starts, or infinity when the ray misses it.
		internal float Distance (Ray ray)
		{
			// Starting near at 0 lets a ray that begins inside a box hit it at distance 0, whereas
			// Unity's Raycast misses a collider the ray starts inside.
			float near = 0, far = Mathf.Infinity;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin [i] - transform.position [i], d = ray.direction [i], half = size [i] / 2;
				if (d == 0) {
					if (Math.Abs (o) > half)
						return Mathf.Infinity;
					continue;
				}
				near = Math.Max (near, Math.Min ((-half - o) / d, (half - o) / d));
				far = Math.Min (far, Math.Max ((-half - o) / d, (half - o) / d));
			}
			return near <= far ? near : Mathf.Infinity;
		}
	}

	public class Collider2D : Component
	{
		public Vector2 size = new Vector2 (1, 1);

		internal bool Contains (Vector3 p)
		{
			return Math.Abs (p.x - transform.position.x) < size.x / 2 && Math.Abs (p.y - transform.position.y) < size.y / 2;
		}

		internal bool Overlaps (Collider2D other)
		{
			Vector3 d = other.transform.position - transform.position;
			return Math.Abs (d.x) < (size.x + other.size.x) / 2 && Math.Abs (d.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce (Vector3 force)
		{
			velocity = velocity + force / mass * Time.deltaTime;
		}
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity)
		{
			hit = new RaycastHit ();
			foreach (Collider c in Player.Find<Collider> ()) {
				float d = c.Distance (ray);
				if (d < maxDistance) {
					maxDistance = d;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		// One step: bodies move, and overlapping 2D boxes tell each other.
		internal static void Step ()
		{
			foreach (Rigidbody body in Player.Find<Rigidbody> ().ToArray ())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			Collider2D[] boxes = Player.Find<Collider2D> ().ToArray ();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (boxes [i].Overlaps (boxes [j])) {
						// Every overlapping pair is told here, with no trigger flag or 2D body
						// needed as Unity requires.
						boxes [i].gameObject.SendMessage ("OnTriggerStay2D", boxes [j]);
						boxes [j].gameObject.SendMessage ("OnTriggerStay2D", boxes [i]);
					}
		}
	}
}
