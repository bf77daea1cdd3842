/*
 * Stretches the loading texture to fill the screen. Once the scene named in
 * StaticVariables.sv_LoadScene is fully streamed, it loads that scene after half a second.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {


	public GUITexture _loadingScreen;
	
	private float min;
	private float max;

	private float GUIPageWidth = 1280f;
	private float GUIPageHeight = 800f;
	
	void Start()
	{ 
		Time.timeScale = 1;
		GuiTextureSizer(_loadingScreen);
	}

	void Update()
	{

		float _progressing = Application.GetStreamProgressForLevel(StaticVariables.sv_LoadScene);

		if(min <= _progressing)
		{
			min++;
		}

		// While the stream reports complete, this starts another delayed LoadGame coroutine each
		// frame until the scene switch happens.
		if(Application.GetStreamProgressForLevel(StaticVariables.sv_LoadScene) == 1)
		{
			StartCoroutine(LoadGame(0.5f));
		}
		
	}

	IEnumerator LoadGame(float _time)
	{
		yield return new WaitForSeconds(_time);
		Application.LoadLevel(StaticVariables.sv_LoadScene);
	}
	 
	/// <summary>
	/// Resizes only when a texture is assigned. An inset of (0, 0, width, height) covers the whole
	/// screen in pixels.
	/// </summary>
	void GuiTextureSizer(GUITexture GUITextureName)
	{
		if(GUITextureName.GetComponent<GUITexture>().texture != null)
		{
			GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		}
	}
	 

	
}
