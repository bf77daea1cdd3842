/*
 * Drives the help and objective screens shown before play. Start hides the play area and freezes
 * time, then shows either the help popup on the first level of the session or the objective
 * straight away. Resume hides the objective, shows the play area and restores time.
 */
using UnityEngine;

public class Helpop : MonoBehaviour {

    /// <summary>
    /// Set by the first enabled instance while it is null, and cleared when any instance is
    /// disabled.
    /// </summary>
    public static Helpop ms_helpScript;

    public GameObject mg_HelpPop;
    public GameObject mg_objective;
    public GameObject mg_playArea;

    public GameObject mg_closeBtn;
    public GameObject mg_introPanel;
    public GameObject mg_introText;

	void OnEnable()
    {
        if (ms_helpScript == null)
        {
            ms_helpScript = this;
        }
    }

    void OnDisable()
    {
        if (ms_helpScript != null)
        {
            ms_helpScript = null;
        }
    }

    void Start () {
	    // The play area must be active here, because a tag lookup finds only active objects.
	    mg_playArea = GameObject.FindGameObjectWithTag("PlayArea");
		mg_playArea.SetActive(false);
		mg_objective.gameObject.SetActive(false);
		// sv_gamePlayed is static, so after the first level in a session the help popup is
		// skipped.
		if(StaticVariables.sv_gamePlayed == true)
		{
           mg_HelpPop.SetActive(false);
		   this.Objective();
		   Time.timeScale = 0;
		}
		else
		{
		   Time.timeScale = 0;
		   StaticVariables.sv_gamePlayed = true;
		}
	    
	}
	
	void Update () {
	
	}
	public void Objective()
	{
		mg_HelpPop.SetActive(false);
        mg_closeBtn.SetActive(false);
		mg_objective.gameObject.SetActive(true);
        if (mg_introPanel != null  && mg_introText != null)
        {
            mg_introText.SetActive(false);
            mg_introPanel.SetActive(false);
        }
		// The fade ignores time scale because time is already at 0 here. With zero time and zero
		// delay, it completes at once and calls BeginGame on this object.
		iTween.FadeTo(mg_objective.gameObject,iTween.Hash("a",1,
		"time",0,
		"delay",0,
		"OnComplete","BeginGame",
		"OnCompleteTarget", gameObject,
		"IgnoreTimeScale",true));
	}
	public void BeginGame()
	{
	}
	public void Resume()
	{
		mg_objective.SetActive(false);
		mg_playArea.SetActive(true);
		Time.timeScale = 1;
	}
    /// <summary>
    /// Stops the running tweens, then shows the objective.
    /// </summary>
    public void CloseHelp()
    {
        iTween.Stop();
        this.Objective();
    }
}
