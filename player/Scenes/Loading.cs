// The boot scene: the loading screen with its progress bar loads the menu over itself, and the
// bridge to the points service starts here (it is kept across loads).
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	static partial void RegisterLoading() { Engine.RegisterScene("Loading", BuildLoading); }

	static void BuildLoading()
	{
		GameObject ui = Obj("Loading_UI", null, typeof(UIPanelAlpha));
		Obj("Progress Bar", ui, typeof(UISlider)).GetComponent<UISlider>().sliderValue = 0;
		Add<MainSC_Load>(Obj("Loading", ui)).SceneName = "Main_SC";
		Obj("TapJoyManager", null, typeof(TapJoyManager));
	}
}
