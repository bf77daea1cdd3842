using UnityEngine;
using System.Collections;

public class FreeRoamManager : MonoBehaviour 
{
	
	/// <summary>
	/// Only the first enabled manager becomes the instance; disabling any one clears it.
	/// </summary>
	public static FreeRoamManager s_freeRoamMgr; // static instance to use this script public vars from other scripts.
	
	public GameObject mgo_playArea;
	
	public GameObject mg_QuitLevel;
	
	public UIparent s_pauseUI;
	
	void OnEnable()
	{
		if(s_freeRoamMgr == null){s_freeRoamMgr = this;}
	}
	
	void OnDisable()
	{
		if(s_freeRoamMgr != null){s_freeRoamMgr = null;}
	}
	
	// Use this for initialization
	void Start () 
	{
		mg_QuitLevel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape only opens the quit dialog while time runs at normal speed, so not while paused.
		if(Input.GetKeyUp(KeyCode.Escape) && Time.timeScale == 1)
		{
			QuitLevel();
		}
	}
	
	public void Pause() // for in game pause button.
	{
		// Stops time two seconds later so the pause panel can finish sliding in.
		Invoke("TimeScaleStop" , 2);
		
		mgo_playArea.SetActive(false);
		
		s_pauseUI.MoveInGUI();
	}
	
	public void Resume() // for in game pause button.
	{
		// Cancels a pending stop so a quick resume after pause does not freeze the game.
		CancelInvoke();
		TimeScaleStart();
		
		s_pauseUI.MoveOutGUI();
		
		// Shows the play area a second later, after the pause panel slides out.
		StartCoroutine(PlayAreaShow(1f));
	}
	
	public void TimeScaleStop()
	{
		Time.timeScale = 0;
	}
	
	public void TimeScaleStart()
	{
		Time.timeScale = 1;
	}
	
	IEnumerator PlayAreaShow(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mgo_playArea.SetActive(true);
	}
	
	public void QuitLevel() // when clicked on main menu arrow.
	{
		mgo_playArea.SetActive(false);
		
		mg_QuitLevel.SetActive(true);
		Time.timeScale = 0;
	}
	
	public void QuitLevelYes() // when friom yes quit level.
	{
		// Restores time before leaving, since the quit dialog set it to zero.
		Time.timeScale = 1;
		
		mg_QuitLevel.SetActive(false);
		
		GamePlayManager.Instance.TryFreeMode();
	}
	
	public void QuitLevelNo() // when from No quit level.
	{
		Time.timeScale = 1;
		
		mgo_playArea.SetActive(true);
		
		mg_QuitLevel.SetActive(false);
	}
}
