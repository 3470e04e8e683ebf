// Stand-in for the Unity engine's physics queries: box colliders hit by rays and sphere sweeps,
// layer masks, and a Rigidbody placeholder (no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	// A box (center, size) in its object's space: moved, turned and scaled with it.
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public sealed class Rigidbody : Component
	{
		public float maxAngularVelocity = 7;
		public void AddForce(float x, float y, float z) { }
		public void AddTorque(float x, float y, float z) { }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Cast(origin, 0, direction, out hitInfo, distance, layerMask);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Cast(origin, radius, direction, out hitInfo, distance, layerMask);
		}

		// The nearest enabled box of an active object whose layer is in the mask; boxes that
		// already hold the start point are skipped, as in the engine.
		static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (GameObject go in Engine.objects)
			{
				if (!go.active || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.components)
					if (c is BoxCollider box && box.enabled && Hit(box, origin, radius, dir, out float d, out Vector3 n) && d <= distance && d < best)
					{
						best = d;
						hit = new RaycastHit { distance = d, normal = n, point = origin + dir * d - n * radius, collider = box };
					}
			}
			return hit.collider != null;
		}

		// Slab test in the box's space; the box grows by the radius.
		static bool Hit(BoxCollider box, Vector3 origin, float radius, Vector3 dir, out float dist, out Vector3 normal)
		{
			Transform t = box.transform;
			Vector3 o = t.InverseTransformPoint(origin), d = t.InverseTransformPoint(origin + dir) - o, s = t.lossyScale;
			float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z }, ca = { box.center.x, box.center.y, box.center.z };
			float[] ha = { Math.Abs(box.size.x / 2) + Grow(radius, s.x), Math.Abs(box.size.y / 2) + Grow(radius, s.y), Math.Abs(box.size.z / 2) + Grow(radius, s.z) };
			float enter = float.MinValue, exit = float.MaxValue;
			int axis = 0;
			dist = 0;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				float lo = ca[i] - ha[i] - oa[i], hi = ca[i] + ha[i] - oa[i];
				if (Math.Abs(da[i]) < 1e-9f) { if (lo > 0 || hi < 0) return false; continue; }
				float t1 = lo / da[i], t2 = hi / da[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > enter) { enter = t1; axis = i; }
				exit = Math.Min(exit, t2);
			}
			if (enter < 0 || enter > exit) return false;
			float sign = da[axis] > 0 ? -1 : 1;
			normal = t.rotation * new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
			dist = enter;
			return true;
		}

		static float Grow(float radius, float scale) { return scale == 0 ? 0 : Math.Abs(radius / scale); }
	}

	public static class LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "Ranges", 10 }, { "Terrain", 12 }, { "Enemies", 13 } };

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
				if (layers.TryGetValue(name, out int layer)) mask |= 1 << layer;
			return mask;
		}

		public static int NameToLayer(string layerName) { return layers.TryGetValue(layerName, out int layer) ? layer : -1; }
	}
}
