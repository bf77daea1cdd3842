/*
 * Deactivates its own GameObject when RemoveText is called.
 */
using UnityEngine;

public class HideTextOfBtn : MonoBehaviour {

	public void RemoveText()
	{
		gameObject.SetActive (false);
	}
}
