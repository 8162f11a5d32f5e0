/*
 * Shows the level grid, hiding each lock whose level the saved LevelsUnlocked count has reached. A
 * click on a level object becomes a scene load through the Loading scene. Start resets
 * SelectCar.clickCount, sets the locks, slides the buttons in and shows an ad. Update casts a ray
 * from the main camera on each mouse press and matches the hit object's name against level1 to
 * level10.
 */
using UnityEngine;

/// <summary>
/// Level picker. Level N can be tapped only when LevelsUnlocked is at least N, and level 1 is
/// always open. selectedlevel holds the scene name passed to Loading.
/// </summary>
public class Levelselection : MonoBehaviour {

	
	public static string selectedlevel;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	public GameObject lock10;
  	public GameObject homebtn;
	public GameObject moregamesbtn;
	
	public GameObject levels;
	public GameObject unlockall;

	RaycastHit hit = new RaycastHit();
Ray ray = new Ray();
/// <summary>
/// This is separate from the flag of the same name in selectedBikeData. While it is true, the next
/// level tap is consumed instead of loading.
/// </summary>
public static bool cameFromLevelCompeter;
// Use this for initialization
void Start () {
		
		SelectCar.clickCount = 0;
		checkLevelsLockStatus();
		anim();
		GameConfigs.mee.showOurAd();

}

private void anim(){
	    // Each item slides in from local x -15 to its place in the scene, staggered: more games at
	    // 0.01 s, unlock all at 0.3 s, home at 0.6 s and the grid at 0.8 s.
	    iTween.MoveFrom(homebtn, iTween.Hash("x", -15, "time", .5, "delay", .6, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom(moregamesbtn, iTween.Hash("x", -15, "time", .5, "delay", .01, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom(unlockall, iTween.Hash("x", -15, "time", .5, "delay", .3, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom(levels, iTween.Hash("x", -15, "time", .5, "delay", .8, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		
	}
		// Update is called once per frame
		void Update()
	{
		
		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// Only objects with colliders within 1000 units are hit, so a tap on empty space does
			// nothing.
			if (Physics.Raycast(ray, out hit, 1000)) {
				// Level 1 has no unlock check, so it opens even when no LevelsUnlocked value has
				// been saved yet.
				if (hit.transform.name=="level1") {
					selectedlevel = "LEVEL1";
					print( selectedlevel + "got selected");
					goToOtherLevel();
				}
				// Each tap check uses the same threshold as the matching lock in
				// checkLevelsLockStatus, so change both together.
				if (hit.transform.name=="level2" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2) {
					selectedlevel = "LEVEL2";
					goToOtherLevel();
				}
				if (hit.transform.name=="level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3) {
					selectedlevel = "LEVEL3";
					goToOtherLevel();
				}
				if (hit.transform.name=="level4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4) {
					selectedlevel = "LEVEL4";
					goToOtherLevel();
				}
				if (hit.transform.name=="level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5) {
					selectedlevel = "LEVEL5";
					goToOtherLevel();
				}
				if (hit.transform.name=="level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6) {
					selectedlevel = "LEVEL6";
					goToOtherLevel();
				}
				if (hit.transform.name=="level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7) {
					selectedlevel = "LEVEL7";
					goToOtherLevel();
				}
				if (hit.transform.name=="level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8) {
					selectedlevel = "LEVEL8";
					goToOtherLevel();
				}
				if (hit.transform.name=="level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9) {
					selectedlevel = "LEVEL9";
					goToOtherLevel();
				}
				if (hit.transform.name=="level10" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10) {
					selectedlevel = "LEVEL10";
					goToOtherLevel();
				}
			}

		}
	}
	private void goToOtherLevel(){

		// When the flag is set, the tap only clears it and stays on this screen, so the following
		// tap is the one that loads.
		if(cameFromLevelCompeter)
		{
			cameFromLevelCompeter=false;
		}
		else
		{
			Loading.levelName=selectedlevel;
			Application.LoadLevel("Loading");
		}
	}
	
	/// <summary>
	/// Locks are only ever hidden here, never shown, so each one starts active in the scene.
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh save every lock from 2 to 10
	/// stays visible. With a saved value of 4, locks 2 to 4 are hidden.
	/// </summary>
	public void checkLevelsLockStatus()
	{
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2)
		{
			lock2.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
		{
			lock3.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
		{
			lock4.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
		{
			lock5.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
		{
			lock6.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
		{
			lock7.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
		{
			lock8.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
		{
			lock9.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
		{
			lock10.gameObject.SetActive(false);
		}
	}

}
