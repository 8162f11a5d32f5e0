using UnityEngine;

public class levelfail : MonoBehaviour {

	public static levelfail obj;

	void Start () {
		obj = this;
	}

	/// <summary>
	/// Plays the same level again through Loading.
	/// </summary>
	public void retryFun()
	{
		newsmoothfollow.showbtns=false;
		Loading.levelName="LEVEL"+JControlledCar.currentlevel;
		Application.LoadLevel("Loading");
	}
}
