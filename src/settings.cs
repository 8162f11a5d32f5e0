/*
 * Settings screen that, on Start, slides the home, more-games and sound buttons in from local x
 * -15 over half a second each, staggered at 0.01, 0.3 and 0.6 seconds.
 */
using UnityEngine;

public class settings : MonoBehaviour {

public GameObject homebtn;
public GameObject moregamesbtn;

public GameObject soundbtn;
	// Use this for initialization
	void Start () {
		anim();
	}
	
	private void anim(){
		iTween.MoveFrom(homebtn, iTween.Hash("x", -15, "time", .5, "delay", .6, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom(moregamesbtn, iTween.Hash("x", -15, "time", .5, "delay", .01, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom(soundbtn, iTween.Hash("x", -15, "time", .5, "delay", .3, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		
}

}
