/*
 * Turns a mouse press on a button object into an action picked by that object's name. The press
 * stores the name and starts a fade, and the switch runs only when the fade completes, so each
 * action follows the animation.
 */
using UnityEngine;
using Prime31;

public class Onbtnclick : MonoBehaviour {

	string btnclicked=string.Empty;
	
	void Start () 
	{
	
	}
	

	void OnMouseDown()
	{
		// Kept in a field because btnfun takes no arguments and runs later, as the fade's
		// completion callback.
		btnclicked=gameObject.name;
		// FadeFrom animates from alpha 0 back to the current alpha over 0.3 seconds, then calls
		// btnfun on this same object.
		iTween.FadeFrom( gameObject, iTween.Hash( "alpha",0, "time", 0.3,
		                                         "oncomplete","btnfun", "OnCompleteTarget", gameObject, "islocal",true));

	
	}
	
	void btnfun()
	{
		print(btnclicked+":::");
		
		// Names with no matching case, and the restore name, do nothing.
		switch(btnclicked)
		{
		
		case "playbtn":
			print("playbtn");
			Loading.levelName = "TruckSelection";
			Application.LoadLevel("Loading");

			break;
		case "homebtn":
			Application.LoadLevel ("Menu");

			break;

		case "settingsbtn":
			Application.LoadLevel ("settingsnew");
			break;

		case "storebtn":
			Application.LoadLevel ("Store");
			break;

		case "moregamesbtn":
			Debug.Log("MORE GAMES");
			
			break;

		case "shareicon":
			Debug.Log("Share GAMES");
			
			break;

		case "ratingbtn":
			Debug.Log("Rate GAMES");
			
			break;

		case "replaybtn":
			levelfail.obj.retryFun();
			break;

		case "lcnextbtn":
			Levelcomplete.obj.nextLevelFun();
			break;

		case "arrrowright":
			SelectCar.obj.leftmove ();
			break;

		case "arrrowleft":
			SelectCar.obj.rightmove ();
			break;

		case "noads":
			Debug.Log("no ads ");
			GoogleIAB.purchaseProduct ("com.fortune.brains.airport.bus.noads");
			break;

		case "unlockall":
			GoogleIAB.purchaseProduct ("com.fortune.brains.airport.bus.unlockallbuses");
			Debug.Log("unlock buses.....");
			break;

		case "unlockall2":
			GoogleIAB.purchaseProduct ("com.fortune.brains.airport.bus.unlockbusesandleveles");
			Debug.Log("unlock levels and buses.....");

			break;

		case "restore":
			break;

		
		
			
		}
		
		
	}
}
