// Stands in for the Unity engine's physics: colliders with box bounds, rigidbodies, the character controller, layers, overlap queries and trigger messages (casts hit nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		// fixed layer table of the stand-in
		static readonly string[] names = new string[32];
		static LayerMask()
		{
			string[] n = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
				"Floor", "Player", "Enemy", "Item", "Bullet", "RoadBlock", "PlayerCollider", "EnemyCollider", "NGUI" };
			Array.Copy(n, names, n.Length);
		}
		int mask;
		public int value { get { return mask; } set { mask = value; } }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? names[layer] ?? "" : ""; }
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		/// <summary>The box the collider fills, around center (both local, scaled with the object).</summary>
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
		/// <summary>
		/// The box here keeps the object's scale but ignores its rotation, unlike Unity, whose
		/// world bounds grow to enclose a rotated collider.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); } }
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.Find(typeof(Rigidbody)) is Rigidbody r) return r; return null; }
		}
	}

	// Moves its transform as asked; a move down stops on the top of a solid collider below (a floor), and stands there grounded.
	public class CharacterController : Collider
	{
		/// <summary>
		/// This stub starts grounded with Below flags before any Move, while Unity's controller
		/// reports not grounded and no flags until it has moved.
		/// </summary>
		public bool isGrounded { get; private set; } = true;
		public CollisionFlags collisionFlags { get; private set; } = CollisionFlags.Below;
		public bool detectCollisions { get; set; } = true;
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, new Vector3(2 * radius, height, 2 * radius))); } }
		/// <summary>
		/// Unlike Unity, this stub only checks downward moves against floors. It passes through
		/// walls and ceilings, has no step offset or slope limit, and never sends
		/// OnControllerColliderHit.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			float bottom = bounds.min.y;
			transform.position += motion;
			isGrounded = false;
			if (motion.y <= 0 && Physics.Floor(this, bottom, out float top))
			{
				transform.position += new Vector3(0, top - bounds.min.y, 0);
				isGrounded = true;
			}
			collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
			return collisionFlags;
		}
		public bool SimpleMove(Vector3 speed)
		{
			// The vertical speed is dropped and no gravity is added, unlike Unity's SimpleMove,
			// which applies gravity. A controller in the air therefore stays at its height.
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
			return isGrounded;
		}
	}

	/// <summary>
	/// Velocity and gravity are only stored here, since no step in this stub moves a body, unlike
	/// Unity's physics.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public float distance { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Vector3 point { get; internal set; }
	}

	// Colliders are boxes (their bounds): overlap queries and trigger messages use them; rays and sweeps hit nothing.
	public static class Physics
	{
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static (int, int) Pair(int a, int b) { return a < b ? (a, b) : (b, a); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignored.Add(Pair(layer1, layer2)); else ignored.Remove(Pair(layer1, layer2));
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored.Contains(Pair(layer1, layer2)); }

		internal static void Reset() { ignored.Clear(); touching.Clear(); }

		// enabled colliders of active scene objects
		static List<Collider> Live()
		{
			var l = new List<Collider>();
			foreach (GameObject go in Engine.gameObjects)
				if (go._lc && go.IsLive)
					foreach (Component c in go._components)
						if (c is Collider col && col.enabled && !c._destroyed) l.Add(col);
			return l;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			var hits = new List<Collider>();
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				Vector3 min = b.min, max = b.max;
				var near = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				if ((near - position).sqrMagnitude <= radius * radius) hits.Add(c);
			}
			return hits.ToArray();
		}

		/// <summary>
		/// One physics step: each pair of overlapping colliders, one a trigger and one moved by a rigidbody or a
		/// character controller, on layers that collide, gets OnTriggerEnter, OnTriggerStay and OnTriggerExit
		/// (the other collider), on the collider's object and on its rigidbody's.
		/// </summary>
		internal static void Simulate()
		{
			List<Collider> live = Live();
			var now = new HashSet<(Collider, Collider)>();
			var bounds = new Bounds[live.Count];
			for (int i = 0; i < live.Count; i++) bounds[i] = live[i].bounds;
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					// Pairs under the same root never trigger here, while Unity only skips
					// colliders that share one rigidbody.
					if (!a.isTrigger && !b.isTrigger || a.transform.root == b.transform.root) continue;
					if (ignored.Contains(Pair(a.gameObject.layer, b.gameObject.layer))) continue;
					if (!Moved(a) && !Moved(b)) continue;
					if (Overlap(bounds[i], bounds[j])) now.Add((a, b));
				}
			foreach (var p in now)
				if (!touching.Contains(p) && !touching.Contains((p.Item2, p.Item1))) Tell(p, "OnTriggerEnter");
				else Tell(p, "OnTriggerStay");
			foreach (var p in touching)
				if (!now.Contains(p) && !p.Item1._destroyed && !p.Item2._destroyed) Tell(p, "OnTriggerExit");
			touching = now;
		}

		/// <summary>The highest top of a solid collider (not a trigger, on a layer that meets the controller's) under the controller's feet, at most as high as they were before the move.</summary>
		internal static bool Floor(CharacterController cc, float wasBottom, out float top)
		{
			top = float.NegativeInfinity;
			Bounds me = cc.bounds;
			foreach (Collider c in Live())
			{
				if (c.isTrigger || c is CharacterController || c.transform.root == cc.transform.root
					|| ignored.Contains(Pair(c.gameObject.layer, cc.gameObject.layer))) continue;
				Bounds b = c.bounds;
				if (b.max.y > wasBottom + 1e-3f || b.max.y < me.min.y - 1e-3f) continue;
				if (me.min.x > b.max.x || me.max.x < b.min.x || me.min.z > b.max.z || me.max.z < b.min.z) continue;
				top = Math.Max(top, b.max.y);
			}
			return top > float.NegativeInfinity;
		}

		static bool Moved(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }

		static void Tell((Collider, Collider) p, string message)
		{
			Send(p.Item1, p.Item2, message);
			Send(p.Item2, p.Item1, message);
		}

		static void Send(Collider to, Collider other, string message)
		{
			if (to._destroyed || other._destroyed || !to.gameObject._lc) return;
			to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = to.attachedRigidbody;
			if (r != null && r.gameObject != to.gameObject && r.gameObject._lc)
				r.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			return false;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1) { return false; }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1) { return new RaycastHit[0]; }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = -1) { return false; }
		public static bool CheckSphere(Vector3 position, float radius, int layerMask = -1) { return OverlapSphere(position, radius, layerMask).Length > 0; }
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			return new RaycastHit[0];
		}
	}
}
