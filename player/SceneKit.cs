// Helpers for scene files: objects, components, boxes and prefabs built in code, as the engine would
// load them from the scene. Inspector values are set on the returned components.
using System;
using UnityEngine;

public static class SceneKit
{
	// An object in the scene, under parent if given, with components added in order.
	public static GameObject Obj(string name, GameObject parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
		}
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	// Sets the local position; returns go.
	public static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// An object with a box collider (center, size in its own space) on a layer.
	public static GameObject Box(string name, GameObject parent, Vector3 center, Vector3 size, int layer = 0)
	{
		GameObject go = Obj(name, parent);
		go.layer = layer;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return go;
	}

	// Takes the finished object (with children) out of the scene: a prefab to Instantiate.
	public static GameObject Prefab(GameObject go) { return Engine.Prefab(go); }

	// A save table as the inspector would hand it over (Resources/Data/NAME.txt).
	public static TextAsset Table(string name) { return (TextAsset)Resources.Load("Data/" + name); }
}
