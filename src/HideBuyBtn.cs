/*
 * Logs the call, then deactivates its own GameObject when HideIt runs.
 */
using UnityEngine;

public class HideBuyBtn : MonoBehaviour
{
	public void HideIt()
	{
		Debug.Log("Remove btn called");
			gameObject.SetActive(false);
	}
}
