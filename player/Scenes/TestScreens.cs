// The test screens: TestInputText (encrypts text for the save tables), TestIMEI (asks the device for
// its id) and Distance_Test (logs the distance to object_B each frame).
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	static partial void RegisterTestScreens()
	{
		Engine.RegisterScene("TestInputText", () => Obj("TestInputText", null, typeof(TestInputText)));
		Engine.RegisterScene("TestIMEI", () => Obj("TestIMEI", null, typeof(TestIMEI)));
		Engine.RegisterScene("Distance_Test", BuildDistanceTest);
	}

	static void BuildDistanceTest()
	{
		GameObject b = At(Obj("object_B"), 3, 4, 0);
		Add<Distance_Test>(Obj("Distance_Test")).object_B = b.transform;
	}
}
