// Stand-in for the game's share service (FacebookHandler): a share is logged, nothing is posted.
using UnityEngine;

public class FacebookHandler
{
	static FacebookHandler s_instance;
	public static FacebookHandler Instance => s_instance ?? (s_instance = new FacebookHandler());

	public void Share() => Debug.Log("Share: share asked");
}
