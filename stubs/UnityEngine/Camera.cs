// Stand-in for the Unity engine's Camera and Screen: projection between the world and a fixed
// 960 x 640 screen (perspective by fieldOfView, or orthographic as NGUI's UI cameras are).
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 1;

		// Half the view's height at distance z in front of the camera.
		float HalfHeight(float z) { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * z; }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(d.z), w = h * Screen.width / Screen.height;
			return new Vector3((d.x / w + 1) / 2 * Screen.width, (d.y / h + 1) / 2 * Screen.height, d.z);
		}

		// z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z), w = h * Screen.width / Screen.height;
			Vector3 d = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * d;
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
}
