// The scenes the engine would load: each scene file implements its Register method below.
public static partial class Scenes
{
	public static void RegisterAll()
	{
		RegisterLoading();
		RegisterMenu();
		RegisterLevels();
		RegisterLuckyRound();
		RegisterTestScreens();
	}

	static partial void RegisterLoading();
	static partial void RegisterMenu();
	static partial void RegisterLevels();
	static partial void RegisterLuckyRound();
	static partial void RegisterTestScreens();
}
