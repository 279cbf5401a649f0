// Stands in for the Unity engine's physics: colliders, rigidbodies, the character controller, layers and casts that hit nothing.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		// fixed layer table of the stand-in
		static readonly string[] names = new string[32];
		static LayerMask()
		{
			string[] n = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
				"Floor", "Player", "Enemy", "Bullet", "Item", "RoadBlock", "PlayerCollider", "EnemyCollider", "NGUI" };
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
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	// Moves its transform as asked; grounded whenever the move is not upwards.
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; } = true;
		public CollisionFlags collisionFlags { get; private set; } = CollisionFlags.Below;
		public bool detectCollisions { get; set; } = true;
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			isGrounded = motion.y <= 0;
			collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
			return collisionFlags;
		}
		public bool SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
			return isGrounded;
		}
	}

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

	// Nothing has physical shape in the stand-in: every cast and overlap hits nothing.
	public static class Physics
	{
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			return false;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1) { return false; }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1) { return new RaycastHit[0]; }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = -1) { return false; }
		public static bool CheckSphere(Vector3 position, float radius, int layerMask = -1) { return false; }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) { return new Collider[0]; }
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			return new RaycastHit[0];
		}
	}
}
