/*
 * Truck picker. On Start it writes the Bus3 to Bus5 unlocked flags from the saved level count or
 * the all-buses flag, and shows the share prompt until Bus2 is unlocked. Update turns a click on a
 * bus object into the static selectedbike name and re-checks the locks every frame. The pick then
 * leads straight into the next level when arriving from the level-complete screen, or to level
 * selection otherwise.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour {

	
	public static string selectedbike;
	
	public GameObject bus1;
	public GameObject bus2;
	public GameObject bus3;
	public GameObject bus4;
	public GameObject bus5;
	
	public GameObject shareimg;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject sharetxt;
	public GameObject truck3txt;
	public GameObject truck4txt;
	public GameObject truck5txt;
	
	
	private int bikesUnlocked;
	public static selectedBikeData mee;
	RaycastHit hit = new RaycastHit();
Ray ray = new Ray();
public static bool cameFromLevelCompeter;
// Use this for initialization
void Start () {
mee=this;
		
		SelectCar.clickCount = 0;
		// Trucks 3, 4 and 5 open once more than 3, 5 or 7 levels are unlocked. With a count of 6,
		// trucks 3 and 4 open and truck 5 stays locked.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
		{
			PlayerPrefs.SetString(gameEnum.Bus3unlocked, "true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
		{
			PlayerPrefs.SetString(gameEnum.Bus4unlocked, "true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
		{
			PlayerPrefs.SetString(gameEnum.Bus5unlocked, "true");
		}
		if(PlayerPrefs.GetString(gameEnum.Bus2unlocked)=="true")
		{
			shareimg.gameObject.SetActive(false);
			if(sharetxt)
			{
				sharetxt.gameObject.SetActive(false);
			}
		}
		else
		{
			shareimg.gameObject.SetActive(true);
		}
		checkBikesLockStatus();


}

/// <summary>
/// This is the only call that unlocks Bus2. The share prompt is hidden at once, and Start keeps it
/// hidden on later visits.
/// </summary>
public void UnlockShareTruck(){
Debug.Log("LShare buttopn");
PlayerPrefs.SetString(gameEnum.Bus2unlocked,"true");
shareimg.gameObject.SetActive(false);

if(sharetxt)
	{
		sharetxt.gameObject.SetActive(false);
	}
}
		// Update is called once per frame
		void Update()
	{
		
		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit,100)) {
				print(hit.transform.name + " ::kkk");
				if (hit.transform.name=="bus1") {
					print("kkk go to level one1");
					selectedbike = "Bus1";
					goToOtherLevel();
				}
				if(hit.transform.name == "bus2" && PlayerPrefs.GetString(gameEnum.Bus2unlocked) ==   "true")
				{
					selectedbike = "Bus2";
					goToOtherLevel();
				}
				if(hit.transform.name == "bus3" )
				{
					// Taps re-check the level and all-buses conditions rather than reading the
					// Bus3 to Bus5 flags written in Start.
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
					{
					selectedbike = "Bus3";
					goToOtherLevel();
					}
				}
				if(hit.transform.name == "bus4" )
				{
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
					{
					selectedbike = "Bus4";
					goToOtherLevel();
					}
				}
				if(hit.transform.name == "bus5" )
				{
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
					{
					selectedbike = "Bus5";
					goToOtherLevel();
					}
				}
			}

		}
		// Because this runs every frame, an all-buses unlock made while this screen is open hides
		// the locks without a reload.
		checkBikesLockStatus();
	}
	private void goToOtherLevel(){
		Debug.Log("kkk going to other page222");
		// Levelcomplete.nextLevelFun sets this flag. The level then loads directly by scene name,
		// skipping the Loading scene, and clearing the flag sends later picks to level selection.
		if(cameFromLevelCompeter)
		{
			
			Application.LoadLevel("LEVEL"+Levelcomplete.nextlevel);
			cameFromLevelCompeter=false;
		}
		else
		{
			Debug.Log("kkk going to other page");
			Loading.levelName="LEVELSELECTION";
			Application.LoadLevel("Loading");
		}
	}
	
	public void checkBikesLockStatus()
	{
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3 ||  PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
		{
			lock3.gameObject.SetActive(false);
			truck3txt.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
		{
			lock4.gameObject.SetActive(false);
			truck4txt.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7 || PlayerPrefs.GetString(gameEnum.Busesunlocked) == "true")
		{
			lock5.gameObject.SetActive(false);
			truck5txt.gameObject.SetActive(false);
		}
	}
}
