// Stand-in for the Unity engine's Transform: hierarchy and position, rotation and scale with real math.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localSize = Vector3.one;
		[NonSerialized] Transform parentT;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localSize; } set { localSize = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		/// <summary>
		/// Multiplies local scales component by component and ignores rotation, so under a rotated
		/// parent with uneven scale it gives other values than Unity's lossyScale, which is read
		/// from the world matrix; Unity also makes lossyScale public.
		/// </summary>
		internal Vector3 lossyScale { get { return parentT == null ? localSize : Vector3.Scale(parentT.lossyScale, localSize); } }

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localSize = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		// Re-links without touching the local values (building and copying use it).
		internal void SetParent(Transform value)
		{
			// Unlike Unity's SetParent(parent), which by default keeps the world position,
			// rotation and scale, this one leaves the local values as they are, so the world pose
			// moves with the new parent.
			if (parentT != null) parentT.children.Remove(this);
			parentT = value;
			if (value == null) return;
			value.children.Add(this);
			if (value.gameObject.prefab && !gameObject.prefab) Engine.MarkPrefab(gameObject);
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + localRot * Vector3.Scale(localSize, p);
			return parentT == null ? local : parentT.TransformPoint(local);
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(localRot) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - localPos);
			return new Vector3(Div(local.x, localSize.x), Div(local.y, localSize.y), Div(local.z, localSize.z));
		}

		// Moves in the object's own space.
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

		// A child path "A/B", inactive children included.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}
