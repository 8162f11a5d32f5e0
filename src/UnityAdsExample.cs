/*
 * Initializes the ads service once at scene start with the Android game ID, skipping unsupported
 * platforms or an already running service.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {

	[SerializeField]
	bool testMode;
	[SerializeField]
	string androidGameId = "YOUR_ANDROID_GAME_ID";
	[SerializeField]
	string iosGameId = "YOUR_IOS_GAME_ID";

	void Start ()
	{
		if (Advertisement.isSupported && !Advertisement.isInitialized)
		{
			Advertisement.Initialize (androidGameId, testMode);
		}
	}
}
