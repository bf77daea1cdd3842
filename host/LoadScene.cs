using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>LoadScene: the loading screen that opens the scene named in StaticVariables.sv_LoadScene.</summary>
	static class LoadScene
	{
		public static void Build()
		{
			LoadGameScript loader = Go("Loader").AddComponent<LoadGameScript>();
			Set(loader, "_loadingText", Text("LoadingText", null, 0.5f, 0.5f));
			Set(loader, "_ProgressBar", new Material(Shader.Find("ProgressBar")));

			GUITexture spinner = Gui("LoadingAnimation", null, 0.5f, 0.3f, 128, 128);
			GuiTextureAnimation frames = spinner.gameObject.AddComponent<GuiTextureAnimation>();
			frames._target = spinner.gameObject;
			frames._loading = new[] { Tex("Loading1", 128, 128), Tex("Loading2", 128, 128), Tex("Loading3", 128, 128), Tex("Loading4", 128, 128) };
			frames.loopAnim = true;
		}
	}
}
