// The scenes the engine would load: each scene file registers its builder here.
public static class Scenes
{
	public static void RegisterAll()
	{
		// scene files add lines here, e.g. Engine.RegisterScene("Name", Build);
	}
}
