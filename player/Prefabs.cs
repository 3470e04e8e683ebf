// Prefabs that several scenes hand to their scripts, as the engine would load them from the project.
using UnityEngine;
using static SceneKit;

public static class Prefabs
{
	// The notebook that carries the chosen level and point between scenes.
	public static GameObject NoteBook() { return Prefab(Obj("NoteBook", null, typeof(GameNotes))); }

	// The bridge to the points service.
	public static GameObject TapJoyManager() { return Prefab(Obj("TapJoyManager", null, typeof(TapJoyManager))); }
}
