/*
 * Pauses play while an objective panel is shown. Start sets timeScale to 0, hides the object
 * tagged PlayArea, and fades this object in with iTween set to ignore time scale, so the fade
 * still runs while paused. Resuming goes through GameLevelManager.Resume, called by Task or by
 * CloseTask.
 */
using UnityEngine;

public class Objective : MonoBehaviour {

	public static Objective ms_taskScript;

	public GameObject mg_playArea;

	public GameObject mg_tutorialPanel;
	public GameObject mg_tutorialText;

	public int _readTime;

	void OnEnable ()
	{
		if(ms_taskScript == null) {
			ms_taskScript = this;
		}

	}

	void OnDisable() {
		if(ms_taskScript != null) {
			ms_taskScript = null;
		}
	}
	
	void Awake() {
		// Looked up in Awake so that PlayAreaOff, invoked from Start, has a reference.
		mg_playArea = GameObject.FindGameObjectWithTag("PlayArea");
	}

	void Start () {

		Invoke("PlayAreaOff", 0);
		iTween.FadeTo(this.gameObject, iTween.Hash("a", 1, "time", 1, "delay", 0, "IgnoreTimeScale", true));
	}

	public void Task() {
		
		print("Task called to Resume");
		GameLevelManager.s_gameLevelManager.Resume();
	}

	public void PlayAreaOff() {

		Time.timeScale = 0;

		mg_playArea.SetActive(false);
	}


	public void CloseTask() {

		// Only the panel is null-checked, so mg_tutorialText must be assigned whenever
		// mg_tutorialPanel is.
		if(mg_tutorialPanel != null) {
			mg_tutorialPanel.SetActive(false);
			mg_tutorialText.SetActive(false);
		}

		print("TaskResume");
		// Stops the fade so that no tween keeps running after the panel closes.
		if(iTween.Count(this.gameObject)>0){
			iTween.Stop(this.gameObject);
		}
		GameLevelManager.s_gameLevelManager.Resume();

	}

}
