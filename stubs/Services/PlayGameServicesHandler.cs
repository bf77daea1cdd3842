// Stand-in for the game's sign-in and achievement service (PlayGameServicesHandler) and its sign-in
// button handler (GPlusButtonHandler): sign-in is a local switch, unlocked achievements are kept for
// reading back, and the screens it would show are logged.
using System.Collections.Generic;
using UnityEngine;

public class PlayGameServicesHandler
{
	static PlayGameServicesHandler s_instance;
	public static PlayGameServicesHandler Instance => s_instance ?? (s_instance = new PlayGameServicesHandler());

	bool m_signedIn;
	public readonly SortedSet<int> unlocked = new SortedSet<int>();

	public bool IsSignedIn() => m_signedIn;

	/// <summary>Signs in when signed out, out when in.</summary>
	public void PlayGamesButtonClick()
	{
		m_signedIn = !m_signedIn;
		Debug.Log("Sign-in: " + (m_signedIn ? "signed in" : "signed out"));
	}

	public void UnlockAchievement(int index)
	{
		unlocked.Add(index);
		Debug.Log("Sign-in: achievement " + index + " unlocked");
	}

	public void ShowAcheivements() => Debug.Log("Sign-in: achievements screen asked");
	public void ShowLeaderBoard(string id) => Debug.Log("Sign-in: leaderboard screen asked");
}

public class GPlusButtonHandler
{
	static GPlusButtonHandler s_instance;
	public static GPlusButtonHandler Instance => s_instance ?? (s_instance = new GPlusButtonHandler());

	public void Show() => Debug.Log("Sign-in: button shown");
	public void Hide() => Debug.Log("Sign-in: button hidden");
}
