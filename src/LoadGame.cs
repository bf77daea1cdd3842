/*
 * Shows a full-screen loading image with a percentage label, then switches to the scene named in
 * StaticVariables.sv_LoadScene. Three coroutines chain into an endless loop, each waiting mf_load
 * seconds and redrawing the label with one, two or three dots. Update keeps scheduling
 * PercentageInc, which counts PercentageVale up toward 100. The level loads once streaming reports
 * the level complete and the counter has reached 100. loadLevel is a separate async path that
 * shows raw AsyncOperation progress.
 */
using UnityEngine;
using System.Collections;

public class LoadGame : MonoBehaviour {

	public GUITexture LoadingScreen;
	private int PercentageVale;
	public GUIText Text_Per;
	public float mf_load;

	public string levelName = string.Empty;
	public GUITexture progressBar;
	private float         loadProgress;
	
	void Start()
	{
		levelName = StaticVariables.sv_LoadScene;
		LoadingScreen.pixelInset = new Rect(0,0, Screen.width, Screen.height);
		LoadingScreen.transform.localPosition = Vector3.zero;

		StartCoroutine(Loading1(mf_load));
	}

	void Update()
	{
		// A stream progress of 1 means the level is fully available. Loading also waits for the
		// visible counter to reach 100.
		if (Application.GetStreamProgressForLevel(levelName) == 1f) 
		{
			if (PercentageVale == 100) 
			{
				Invoke("LoadLevel", 0f);
			}
			InvokeRepeating("PercentageInc", 1f, 0.01f);

		}
		else {
			InvokeRepeating("PercentageInc", 0.01f, 0.01f);
		}

	}

	void LoadLevel() {
		Application.LoadLevel(levelName);
	}

	public void loadLevel(string levelName)
	{
		StartCoroutine(DisplayLoadingScreen(levelName));
	}

	IEnumerator DisplayLoadingScreen(string levelToLoad)
	{
		AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
		while (!async.isDone)
		{
			loadProgress=async.progress;
			print(("PercentageVale : " + loadProgress));
			Text_Per.text = "Loading" + loadProgress;
			yield return null;
		}
	}

	void PercentageInc() {
		// Stops at 100, the value Update checks before loading.
		if(PercentageVale < 100) {
			PercentageVale = PercentageVale + 1;
			Text_Per.text = "Loading..." + PercentageVale + "%";
		}

	}

	/// <summary>
	/// Loading1 starts Loading2, Loading2 starts Loading3, and Loading3 starts Loading1 again. The
	/// dots keep cycling until the scene changes.
	/// </summary>
	IEnumerator Loading1(float _delay) {
		yield return new WaitForSeconds(_delay);
		Text_Per.text = "Loading."+PercentageVale + "%";
		StartCoroutine(Loading2(mf_load));
	}

	IEnumerator Loading2(float _delay) {
		yield return new WaitForSeconds(_delay);
		Text_Per.text = "Loading.."+PercentageVale + "%";
		StartCoroutine(Loading3(mf_load));
	}
	IEnumerator Loading3(float _delay) {
		yield return new WaitForSeconds(_delay);
		Text_Per.text = "Loading..."+PercentageVale + "%";
		StartCoroutine(Loading1(mf_load));
	}
}
