// Stand-in for the Unity engine: box colliders, plain rigidbodies, an orthographic camera and rays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		internal Vector2 force;

		public void AddForce(Vector2 force) => this.force += force;
	}

	/// <summary>A box of the given size around the object's position.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		// How far the two boxes overlap on each axis; negative where there is a gap.
		internal Vector2 Overlap(Collider2D other) => new Vector2(
			(size.x + other.size.x) / 2 - Mathf.Abs(transform.position.x - other.transform.position.x),
			(size.y + other.size.y) / 2 - Mathf.Abs(transform.position.y - other.transform.position.y));
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public BoxCollider collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public class Camera : Component
	{
		const float orthographicSize = 5;

		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}

		// The camera looks along z.
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = ScreenToWorldPoint(position) };
	}

	public static class Physics
	{
		// The ray runs along z, so it hits a box that holds its origin's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = Engine.Scene.Select(o => o.GetComponent<BoxCollider>()).FirstOrDefault(b => b != null && Physics2D.Holds(b.transform, b.size, ray.origin)) };
			return hitInfo.collider != null;
		}
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> contacts = new();

		internal static bool Holds(Transform box, Vector2 size, Vector2 point) =>
			Mathf.Abs(point.x - box.position.x) <= size.x / 2 && Mathf.Abs(point.y - box.position.y) <= size.y / 2;

		static List<Collider2D> Colliders() => Engine.Scene.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();

		// The game casts with a zero direction only: that finds the collider under the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) =>
			new RaycastHit2D { collider = Colliders().FirstOrDefault(c => Holds(c.transform, c.size, origin)) };

		internal static void Step()
		{
			float dt = Time.deltaTime;
			var colliders = Colliders();
			foreach (var body in Engine.Scene.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
			{
				// Mass 1: the forces added since the last step change the velocity directly.
				body.velocity += (new Vector2(0, -9.81f * body.gravityScale) + body.force) * dt;
				body.force = Vector2.zero;
				var t = body.transform;
				t.position += (Vector3)(body.velocity * dt);
				var own = body.GetComponent<Collider2D>();
				if (own == null || own.isTrigger)
					continue;
				// A solid pair stops the body at the surface, on the axis where it went in least.
				foreach (var other in colliders.Where(c => c != own && !c.isTrigger))
				{
					var d = own.Overlap(other);
					if (d.x <= 0 || d.y <= 0)
						continue;
					if (d.x < d.y)
					{
						t.position.x += Mathf.Sign(t.position.x - other.transform.position.x) * d.x;
						body.velocity.x = 0;
					}
					else
					{
						t.position.y += Mathf.Sign(t.position.y - other.transform.position.y) * d.y;
						body.velocity.y = 0;
					}
				}
			}
			// A pair that touches now and did not at the last step sends its enter message to both objects.
			var touching = new HashSet<(Collider2D, Collider2D)>();
			foreach (var a in colliders)
				foreach (var b in colliders)
				{
					var d = a.Overlap(b);
					if (a == b || d.x < -0.001f || d.y < -0.001f || a.rigidbody2D == null && b.rigidbody2D == null)
						continue;
					touching.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
						a.gameObject.Send("OnTriggerEnter2D", b);
					else
						a.gameObject.Send("OnCollisionEnter2D", new Collision2D { collider = b });
				}
			contacts = touching;
		}
	}
}
