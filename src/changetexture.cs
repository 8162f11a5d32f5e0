/*
 * Draws an on-screen gear lever whose knob moves with swipes across its panel, and exposes the
 * knob's position through static flags. Start sizes the panel and knob from the screen width and
 * resets the flags. Update compares each panel touch's start and end points and moves the knob
 * left, down, or back to the middle.
 */
using UnityEngine;

public class changetexture : MonoBehaviour
{
	
	public GameObject gear;
	public GUITexture gearset;
	bool isclicked;
	bool isdown;
	static
	public bool isright;
	bool isup;
	
	static
	public bool swipegear, park;
	
	public static bool isMiddle = true;
	
	GameObject Gearbackground;
	Vector2 pos1 = new Vector2 (0, 0);
	Vector2 pos2 = new Vector2 (0, 0);
	float swipediffx;
	float swipediffy;
	static bool yesornot;
	
	// Use this for initialization
	void Start ()
	{
		
		Input.multiTouchEnabled = true;
		
		if (JControlledCar.currentlevel != 5 && JControlledCar.currentlevel != 9) {
			gear.AddComponent<GUITexture> ().texture = Resources.Load ("bup") as Texture2D;
		} else {		
				gear.AddComponent<GUITexture> ().texture = Resources.Load ("bup") as Texture2D;
		}
		Gearbackground = GameObject.Find ("Gearbackground");
		
		// The panel is sized from screen width only, so on a 1000-pixel-wide screen it is about
		// 294 by 370 pixels, placed at x -10, y 10.
		Gearbackground.guiTexture.pixelInset = new Rect (-Screen.width / 100, Screen.width / 100, Screen.width / 3.4f, 
		                                                 Screen.width / 2.7f );
		
		gearset.texture = Resources.Load ("GEARDOWN") as Texture2D;
		gearset.guiTexture.pixelInset = new Rect (-Screen.width / 100, Screen.width / 100, Screen.width / 3.4f, 
		                                          Screen.width / 2.7f );
		
		// The knob starts centred horizontally in the panel at two thirds of its height; on that
		// 1000-pixel screen it sits at x 147, y about 247, and is 50 pixels square.
		gear.guiTexture.pixelInset = new Rect (Gearbackground.guiTexture.pixelInset.width / 2f, Gearbackground.guiTexture.pixelInset.height / 1.5f	, 
		                                       Screen.width / 20, Screen.width / 20);
		
		swipegear = false;
		park = false;
		isright = false;
		isMiddle = true;
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.touches.Length < 0) {
			return;
		}

		foreach (Touch touch  in Input.touches) {
			for (int i = 0; i < Input.touchCount; i++) {
				
				if (gearset.guiTexture.HitTest (Input.GetTouch (i).position) 
				    && multitouch.controls.activeInHierarchy) {
					
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						// A touch's start position is recorded here and compared with its end
						// position; the sign of each difference gives the swipe direction.
						pos1 = Input.GetTouch (i).position;
					}
					if (Input.GetTouch (i).phase == TouchPhase.Ended) {
						
						pos2 = Input.GetTouch (i).position;
						swipediffx = pos1.x - pos2.x;
						swipediffy = pos1.y - pos2.y;
						print ("touchdata Ended xx" + swipediffx + " yy " + swipediffy);
												
						// A positive x difference means the finger moved left. A move of more than
						// 10 pixels from the middle shifts the knob to one sixth of the panel
						// width, for example from 147 to 49.
						if (swipediffx > 10 && isMiddle) {
							
							gear.guiTexture.pixelInset = new Rect (Gearbackground.guiTexture.pixelInset.width / 6f, Gearbackground.guiTexture.pixelInset.height / 1.5f, 
							                                       Screen.width / 20, Screen.width / 20);
							
							isright = true;
							isMiddle = false;
						}
						
						
						
						if (swipediffx < -10 && isright) {
							gear.guiTexture.pixelInset = new Rect (Gearbackground.guiTexture.pixelInset.width / 2f, Gearbackground.guiTexture.pixelInset.height / 1.5f	, 
							                                       Screen.width / 20, Screen.width / 20);
							
							isright = false;
							isMiddle = true;
						}
						
						
						// A downward swipe from the middle drops the knob to a quarter of the
						// panel height and sets swipegear.
						if (swipediffy > 10 && isMiddle) {
							
							gear.guiTexture.pixelInset = new Rect (gear.guiTexture.pixelInset.x, Gearbackground.guiTexture.pixelInset.height / 4f, 
							                                       Screen.width / 20, Screen.width / 20);
							
							isdown = true;
							isup = false;
							swipegear = true;
							isMiddle = false;
						}
						
						
						// Only an upward swipe from the lowered position returns the knob to the
						// middle; from the left position, isdown is false, so the upward swipe is
						// ignored.
						if (swipediffy < -10 && !isMiddle && isdown) {
							
							gear.guiTexture.pixelInset = new Rect (gear.guiTexture.pixelInset.x, Gearbackground
							                                       .guiTexture.pixelInset.height / 1.5f, 
							                                       Screen.width / 20, Screen.width / 20);
							
							isup = true;
							isdown = false;
							swipegear = false;
							isMiddle = true;
						}
					
						
					}
					if (Input.GetTouch (i).phase == TouchPhase.Canceled) {
						pos1 = Vector2.zero;
						pos2 = Vector2.zero;
					}
					
					
				}	
				
			}
			
		}
			
	}
	
		void OnMouseDown ()
		{
			
		
		
		}

		void OnMouseUp ()
		{
		
		}
	}
