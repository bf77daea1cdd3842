/*
 * Waits two seconds, then loads the scene named by StaticVariables.sv_LoadScene asynchronously
 * with activation held back. Each frame, Update mirrors the progress into a shader float and a
 * percent label. When progress reaches 0.85, Update allows activation. While activation is
 * disallowed, Unity stops progress at 0.9, so the 0.85 threshold is reachable.
 */
using UnityEngine;
using System.Collections;

public class LoadGameScript : MonoBehaviour 
{
	private int PercentageVale;
	AsyncOperation _async;

	bool ChangeScene;

	float timerVal ;

	public static string levelName = string.Empty;

	[SerializeField]
	GUIText _loadingText;

	[SerializeField]
	Material _ProgressBar;

	[SerializeField]
	bool IsRestMenuAnimation;
		
	float targeTimer = 1f;

	// Use this for initialization
	void Start () 
	{
		// Invoke runs on scaled time, so a timeScale of 0 would keep LoadNextScene from ever
		// firing.
		Time.timeScale =1;

		ChangeScene = false; 
		timerVal = 0;

		_loadingText.text = "0 %";
		Invoke("LoadNextScene",2f);
		_ProgressBar.SetFloat("_Progress",0);
		PlayerPrefs.SetInt("ISFromLoadingPage",0);

		levelName  = StaticVariables.sv_LoadScene;
		
	}

	void LoadNextScene()
	{
		Debug.Log("Load Next Scene");
		StartCoroutine(loadLEvelTest());
	}

	IEnumerator loadLEvelTest()
	{
		// With an empty name, _async stays null, so Update never touches the bar or label.
		if(levelName == string.Empty)
		{ 
			yield break;
		}

		_async = Application.LoadLevelAsync(levelName);

		_async.allowSceneActivation = false;

		 
		yield return _async;

												
	}
	
	// Update is called once per frame
	void Update () 
	{
		// ChangeScene ensures activation is allowed only once. After that, the bar and label stop
		// updating.
		if(!ChangeScene &&(_async != null) )
		{
			if(_async.progress >= 0.85f) 
			{
				_async.allowSceneActivation = true;
				ChangeScene = true; 
				
			}
			

			_ProgressBar.SetFloat("_Progress", ((_async.progress)*100));
			// The int cast truncates. For example, progress 0.9 shows "90 %", and the shader
			// receives 90, not 0.9.
			_loadingText.text = ((int)((_async.progress)*100)).ToString() + " %"  ;

		}
	
	}
	
}
