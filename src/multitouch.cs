using UnityEngine;

/// <summary>
/// Sits on the level's touch-controls object; controls is that object.
/// </summary>
public class multitouch : MonoBehaviour {

	public static GameObject controls;

	void Awake () {
		controls = gameObject;
	}
}
