using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Made once at start and kept across scenes. Shows the ads, none once the no-ads product is owned.
/// </summary>
public class GameConfigs : MonoBehaviour {

	public static GameConfigs mee;

	void Awake () {
		mee = this;
		DontDestroyOnLoad(this);
	}

	public void ShowAd()
	{
		if(PlayerPrefs.GetInt("NoAdsBuy") != 1)
		{
			Advertisement.Show();
		}
	}

	public void showOurAd()
	{
		ShowAd();
	}
}
