using UnityEngine;

/// <summary>
/// The level's car. Here it keeps only what the other screens read: the level's number (scene
/// LEVEL3 gives 3) and the seconds played since the level started.
/// </summary>
public class JControlledCar : MonoBehaviour {

	public static int currentlevel;
	public static float timeseconds;

	void Awake () {
		currentlevel = int.Parse(Application.loadedLevelName.Substring("LEVEL".Length));
		timeseconds = 0;
	}

	void Update () {
		timeseconds += Time.deltaTime;
	}
}
