// Stand-in for the ad network plug-in's manager: it shows no ads, it logs each request until ads are removed.
using UnityEngine;

public class PromiseAdsManager
{
	private static PromiseAdsManager _instance;

	public static PromiseAdsManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new PromiseAdsManager();
			}
			return _instance;
		}
	}

	public void ShowAd(GameState state)
	{
		if (PlayerPrefs.GetString("noadsdata") != "true")
		{
			Debug.Log("Ad requested for " + state);
		}
	}

	/// <summary>
	/// Stored under noadsdata, the key that loadMoreGames reads before it shows its banner.
	/// </summary>
	public void RemoveAds()
	{
		PlayerPrefs.SetString("noadsdata", "true");
	}
}
