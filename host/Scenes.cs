using UnityStandIn;

namespace Host
{
	/// <summary>The game's scenes in build order, each built in code when the game loads it.</summary>
	static class Scenes
	{
		public static void Register()
		{
			Engine.RegisterScene("MainMenu", MainMenuScene.Build);
			Engine.RegisterScene("LoadScene", LoadScene.Build);
			Engine.RegisterScene("SelectionScene", SelectionScene.Build);
			Engine.RegisterScene("IntroScene", LevelScene.Challenge);
			for (int i = 1; i <= 10; i++) Engine.RegisterScene("City_Level" + i, LevelScene.Challenge);
			for (int i = 1; i <= 10; i++) Engine.RegisterScene("Village_Level" + i, LevelScene.Challenge);
			Engine.RegisterScene("FreeRoam", LevelScene.FreeRoam);
		}
	}
}
