// Stand-in for the game's ad service (AdsManager) and the saved-data keys it defines: it shows no ad,
// no rate or share dialog and grants no reward; it logs each request.
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelFail, LevelComplete }

public enum RewardType { Coins }

public static class MyGamePrefs
{
	public const string Is_GameNew = "Is_GameNew";
}

public static class GameEnums
{
	public const string rateme = "rateme";
}

public class AdsManager
{
	static AdsManager s_instance;
	public static AdsManager Instance => s_instance ?? (s_instance = new AdsManager());

	public float levelFailAdDelay = 1;
	public float levelCompleteAdDelay = 1;

	public void SetStatus(ReachedPage page, int level) => Debug.Log("Ads: reached " + page + " " + level);
	public void SetStatusWithDelay(ReachedPage page, float delay, int level) => Debug.Log("Ads: reached " + page + " " + level + " after " + delay + " s");
	public void ShowRateDialog(int level) => Debug.Log("Ads: rate dialog asked at level " + level);
	public void ShowShareDialog(int level) => Debug.Log("Ads: share dialog asked at level " + level);
	public void ShowMoreGames() => Debug.Log("Ads: more games asked");
	public void ShowRewardedVideo(RewardType reward) => Debug.Log("Ads: rewarded video asked for " + reward + ", none shown, nothing granted");
}
