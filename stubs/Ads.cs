// Stand-in for the ad service's PromiseAdsManager (ads are not rebuilt): logs what was asked.
using UnityEngine;

public enum GameState
{
	LEVEL_COMPLETE,
	LEVEL_SELECTION
}

public class PromiseAdsManager
{
	public static PromiseAdsManager Instance = new PromiseAdsManager ();

	public void ShowAd (GameState state)
	{
		Debug.Log ("ads: show ad " + state);
	}

	public void ShowMoreGamesNew ()
	{
		Debug.Log ("ads: show more games");
	}
}
