// Stand-in for the Unity engine's 2D physics: box colliders, rigidbodies moved by MovePosition,
// layer masks, and ray and line casts against the boxes. No forces are simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
	}

	/// <summary>An axis-aligned box: size and offset, scaled by the transform.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 offset;

		internal void Bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector2 center = (Vector2)transform.position + new Vector2(offset.x * scale.x, offset.y * scale.y);
			Vector2 half = new Vector2(Mathf.Abs(size.x * scale.x) / 2f, Mathf.Abs(size.y * scale.y) / 2f);
			min = center - half;
			max = center + half;
		}
	}

	/// <summary>MovePosition takes effect at the next physics step.</summary>
	public class Rigidbody2D : Component
	{
		internal bool moving;
		internal Vector2 target;

		public Vector2 position { get { return transform.position; } }

		public void MovePosition(Vector2 position)
		{
			moving = true;
			target = position;
		}
	}

	public struct LayerMask
	{
		private static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };
		private int mask;

		public static implicit operator int(LayerMask layerMask) { return layerMask.mask; }

		public static implicit operator LayerMask(int intVal) { return new LayerMask { mask = intVal }; }

		/// <summary>"Default" is 0; every other name gets a layer of its own, from 8 up, on first use.</summary>
		public static int NameToLayer(string layerName)
		{
			if (!layers.TryGetValue(layerName, out int layer))
			{
				layer = 7 + layers.Count;
				layers[layerName] = layer;
			}
			return layer;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;

		public Transform transform { get { return collider == null ? null : collider.transform; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>Every layer but the built-in "Ignore Raycast" (2).</summary>
		public const int DefaultRaycastLayers = ~(1 << 2);
		private const float Epsilon = 1e-4f;

		/// <summary>
		/// The nearest box on the mask's layers along the ray; touching counts, a ray that starts
		/// inside a box hits it, and distance 0 (or no direction) tests the origin point alone.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			float length = direction.magnitude;
			bool point = distance <= 0f || length == 0f;
			Vector2 dir = point ? Vector2.zero : direction / length;
			RaycastHit2D best = new RaycastHit2D();
			float bestDistance = float.MaxValue;
			foreach (GameObject go in Engine.Live())
			{
				if ((layerMask & (1 << go.layer)) == 0)
					continue;
				foreach (Component component in go.components)
				{
					if (!(component is BoxCollider2D collider) || !collider.enabled || collider.removed)
						continue;
					collider.Bounds(out Vector2 min, out Vector2 max);
					float enter = Enter(origin, dir, point ? 0f : distance, min, max);
					if (enter >= 0f && enter < bestDistance)
					{
						bestDistance = enter;
						best = new RaycastHit2D { collider = collider, distance = enter };
					}
				}
			}
			return best;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(start, end - start, (end - start).magnitude, layerMask);
		}

		/// <summary>Where the ray enters the box (slab test), or -1 when it misses.</summary>
		private static float Enter(Vector2 origin, Vector2 dir, float distance, Vector2 min, Vector2 max)
		{
			float near = 0f, far = distance;
			for (int axis = 0; axis < 2; axis++)
			{
				float o = axis == 0 ? origin.x : origin.y;
				float d = axis == 0 ? dir.x : dir.y;
				float low = (axis == 0 ? min.x : min.y) - Epsilon;
				float high = (axis == 0 ? max.x : max.y) + Epsilon;
				if (d == 0f)
				{
					if (o < low || o > high)
						return -1f;
					continue;
				}
				float t1 = (low - o) / d, t2 = (high - o) / d;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far)
					return -1f;
			}
			return near;
		}
	}
}
