using UnityEngine;

/// <summary>
/// Keeps both timer objects hidden until free roam play starts them.
/// </summary>
public class FreeRoamUI : MonoBehaviour 
{
	public GameObject mg_timer; // on with timer
	public GameObject mg_timerUI; // on with ui
	
	// Use this for initialization
	void Start () 
	{
		mg_timer.SetActive(false);
		mg_timerUI.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
