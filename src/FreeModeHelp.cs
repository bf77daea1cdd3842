using UnityEngine;

/// <summary>
/// The two help pages of free roam: Btn_close1 turns from the first page to the second, Btn_close2
/// closes the second.
/// </summary>
public class FreeModeHelp : MonoBehaviour {

	public static FreeModeHelp staticscript_fmHelp;

	public GameObject mg_help1;
	public GameObject mg_help2;

	void OnEnable() {
		if(staticscript_fmHelp == null) {
			staticscript_fmHelp = this;
		}
	}

	void OnDisable() {
		if(staticscript_fmHelp != null) {
			staticscript_fmHelp = null;
		}
	}

	public void Help2Open() {
		mg_help1.SetActive(false);
		mg_help2.SetActive(true);
	}

	public void Help2Close() {
		mg_help2.SetActive(false);
	}
}
