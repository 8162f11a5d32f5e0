/*
 * Runs when the level-complete screen starts. It rates the finish time into one to three stars and
 * a level score, and adds that score to the saved total. It raises the saved unlocked-level count
 * to the level after the one just finished. It then slides the buttons in and shows an ad one
 * second later. The static nextlevel and unlocklevel fields are later read by selectedBikeData to
 * load the following level.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	
  	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject nextbtn;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public TextMesh scoretxt;
	public TextMesh totalscoretxt;
	public static int nextlevel;
 
	bool draw2Stars;
	bool draw3Stars;
	bool draw1Stars;
	float _totalSecs;
	int Score;
	int levelscore;
	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;

	public static Levelcomplete obj;
	// Use this for initialization
	void Start () {
		levelcomplete=true;
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel++;
		// This must run before the score is saved and the stars are shown, because it sets
		// levelscore and the star flags they read.
		showRating();
		PlayerPrefs.SetInt(gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score)+levelscore);
		scoretxt.text = levelscore.ToString();
		totalscoretxt.text = PlayerPrefs.GetInt(gameEnum.Score).ToString();
		// The saved count only ever grows here, so replaying an earlier level never relocks later
		// ones.
		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}
		if(draw1Stars)
		{
			star1.SetActive(true);
			star2.SetActive(false);
			star3.SetActive(false);
		}
		else if(draw2Stars)
		{
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(false);
		}
		else if(draw3Stars)
		{
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
		}

		anim();
}
	void showRating(){
obj=this;


		_totalSecs = System.Math.Abs(JControlledCar.timeseconds);

		// For example, 150 seconds gives two stars and 200 points, exactly 100 gives three stars
		// and 500, and 181 gives one star and 100.
		if (_totalSecs> 100 && _totalSecs <=180)
		{
			draw2Stars = true;
			levelscore = 200;
		}
		else if (_totalSecs> 180)
		{
			draw1Stars = true;
			levelscore = 100;
		}
		else if (_totalSecs<= 100)
		{
			draw3Stars = true;
			levelscore = 500;
		}

	}
private void anim(){
	    iTween.MoveFrom(homebtn, iTween.Hash("x", -15, "time", .5, "delay", .6, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom(moregamesbtn, iTween.Hash("x", -15, "time", .5, "delay", .01, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom(nextbtn, iTween.Hash("x", -15, "time", .5, "delay", .3, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		
		// Invoke finds the method by its name string, so renaming LevelCompAd stops the ad without
		// any compile error.
		Invoke("LevelCompAd",1F);
		
	}
	
	public void replayFun()
	{
		newsmoothfollow.showbtns=false;
		Loading.levelName="LEVEL"+JControlledCar.currentlevel;
		Application.LoadLevel("Loading");
	}
	public void nextLevelFun()
	{
		
		nextlevel = unlocklevel;
	newsmoothfollow.showbtns=false;
		// selectedBikeData reads this flag together with nextlevel to load the next level straight
		// after a truck is picked.
		selectedBikeData.cameFromLevelCompeter=true;
		Loading.levelName="Truckselection";
		Application.LoadLevel("Loading");
	}
	void LevelCompAd(){
		GameConfigs.mee.ShowAd();
	}
}
