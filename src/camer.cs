/*
 * Spawns the selected truck and runs the follow camera for a level. Awake decides whether the help
 * screen freezes time, loads the truck prefab from Resources according to
 * VehSelection.selectedbike, and places it at playerPoint or at a saved position. LateUpdate
 * blends the camera offset toward one of two views named by BodyTriggerCs.cameraName, then treats
 * the static camDelay counter as an intro timeline: below 400 the camera slides in and the timer
 * is reset, above it the camera follows the player and gameActive becomes 1. OnGUI shows the pause
 * button once gameActive is at least 1, and before that shows a skip button if help is done.
 */
using UnityEngine;

public class camer : MonoBehaviour {
	/// <summary>
	/// Frame counter for the intro timeline; it is static, so it keeps its value when the scene
	/// reloads, and Awake snaps the camera into place only when it is already above 500.
	/// </summary>
	public static int camDelay=2;
	public Transform player;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;

	private string camview;
	public Vector3 camview2;
	public Vector3 camview1;
	
	private bool circlepoint=false;
	private bool point=false;
	private string bikeToLoad;
	private GameObject playerPoint;
	

	private GUITexture helpPop, helpClose;
	public bool isLevelStart;
	private int helpCount;
	/// <summary>
	/// Awake reads this flag to spawn the truck at BodyTriggerCs.SavedPos, then clears it.
	/// </summary>
	public static bool savePoint1;
	public static bool savePoint2;
	private GameObject savePointObj1;
	private GameObject savePointObj2;
	public bool noSavePoints;
	
	/// <summary>
	/// True once help is out of the way; LateUpdate runs the camera timeline only while it is set,
	/// and OnGUI shows the skip button only while it is set.
	/// </summary>
	private static bool helpDisplayed; 

	public static bool isnotReset=true;
	
	private GUITexture pauseBg;
	/// <summary>
	/// Stays 0 during the intro and becomes 1 or 2 once the camera follows; OnGUI shows the pause
	/// button at 1 or more.
	/// </summary>
	public static int gameActive;
	
	void Awake ()
	{
		pauseBg = GameObject.Find("pauseScreen").guiTexture;
        pauseBg.pixelInset = new Rect(0f, 0f, Screen.width / 1.9f, Screen.height / 2f);
		pauseBg.gameObject.SetActive(false);
		
		// Level 1 resets the help flag and the gameplay state, so the help screen can appear
		// again.
		if (Motorcycle_Controller.CurrentLevel == 1)
		{
            helpDisplayed = false;
			gameActive = 0;
		}

        // On arrival from vehicle selection into Level1 with isLevelStart set, time is frozen and
        // the help screen is sized; MovementControl closes it later.
        if (isLevelStart == true && Application.loadedLevelName == "Level1" && VehSelection.fromvehicle == true)
        {
            Time.timeScale = 0.0f;
            helpPop = GameObject.Find("helpScreen").guiTexture;
            helpPop.pixelInset = new Rect(0f, 0f, Screen.width / 1.2f, Screen.height / 1.25f);
            helpClose = GameObject.Find("helpClose").guiTexture;

        }
		else
		{
			Time.timeScale = 1f;
            helpDisplayed = true;
            VehSelection.fromvehicle = false;
            helpPop = GameObject.Find("helpScreen").guiTexture;
			helpPop.gameObject.SetActive(false);
		}

        if (helpDisplayed && Application.loadedLevelName == "MR3DLevel-1")
		{
			Time.timeScale = 1f;
			helpPop.gameObject.SetActive(false);
		}
        

		// camview2 is a wide offset; camview1 is the close offset, whose z LateUpdate pulls back
		// to -18 while the truck accelerates.
		camview2=new Vector3(10,10,-35);
		camview1=new Vector3(-3f,3f,-10);
		
		if(VehSelection.selectedbike == "truck1")
		{
			bikeToLoad = "monsterbike";
		}
		if(VehSelection.selectedbike == "truck2")
		{
			bikeToLoad = "monsterbike_truck2";
		}
		if(VehSelection.selectedbike == "truck3")
		{
			bikeToLoad = "monsterbike_truck3";
		}
		if(VehSelection.selectedbike == "truck4")
		{
			bikeToLoad = "monsterbike_truck4";
		}
		if(VehSelection.selectedbike == "truck5")
		{
			bikeToLoad = "monsterbike_truck5";
		}
		
		// Any other selection, including none, falls back to the first truck.
		if(bikeToLoad == null || bikeToLoad == string.Empty)
		{
			bikeToLoad = "monsterbike";
		}

		playerPoint=GameObject.Find("playerPoint");

		GameObject bike=(GameObject) Instantiate(Resources.Load(bikeToLoad));
		
		// With no save point, or save points off, the truck spawns at playerPoint; a set savePoint1
		// moves it to the saved position, and the flag is cleared once the camera is placed.
		if(savePoint1==false || noSavePoints)
		{
		bike.transform.position = playerPoint.transform.position;
		}
		if(noSavePoints==false)
		{
			if(savePoint1==true)
			{
				bike.transform.position = BodyTriggerCs.SavedPos;	
			}
		}
		
		player = GameObject.Find("body").transform;

		LevelName = Application.loadedLevelName;
		// When camDelay is already past 500 from an earlier run, the camera skips the slide-in and
		// starts at the saved position or at CameraPos.
		if (camDelay > 500)
		{
			if (savePoint1 == true && noSavePoints == false)
			{
				transform.position = BodyTriggerCs.SavedPos;
			}
			else
			{
				transform.position = CameraPos.transform.position;
			}
		}
		savePoint1=false;
	
		PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
		
	}

	void LateUpdate () 
	{
		camview = BodyTriggerCs.cameraName;
		circlepoint = camTrigger.iscirclepoint;
		point = JControlledCar.ispoint;
		// cam1 blends at rate 6 and cam2 at rate 1; at 60 fps, cam1 closes about 10% of the
		// remaining gap each frame.
		if(camview=="cam1")
		{
			relCameraPos=Vector3.Lerp(relCameraPos,camview1,Time.deltaTime*6);	
		}
		else
		{
			
			relCameraPos=Vector3.Lerp(relCameraPos,camview2,Time.deltaTime*1);
		}

		// While accelerating, the close view's z recedes by 0.1 per frame down to -18; on release
		// it returns by 0.2 per frame, so going from -18 back to -10 takes about 40 frames.
		if(Motorcycle_Controller.mee.accelerate==true)
		{
			if(camview1.z>-18)
			{
				camview1.z-=0.1f;
			}
		}
		else{
			if(camview1.z<-10)
			{
				camview1.z+=0.2f;
			}
		}
		

		// Five candidate positions run from the normal offset up to a point above the player, in
		// quarter steps.
		Vector3 standardPos = player.position + relCameraPos;
		Vector3 abovePos = player.position + Vector3.up * relCameraPosMag;
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = standardPos;
		checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
		checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
		checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
		checkPoints[4] = abovePos;
		
		// ViewingPosCheck stores its argument in newPos and returns true, so newPos becomes
		// standardPos on the first pass.
		for(int i=0; i < checkPoints.Length; i++)
		{
			if(ViewingPosCheck(checkPoints[0]))
				break;
		}

		
		if(helpDisplayed)
		{
            // camDelay counts frames up to 700 only after help is done; the intro covers the first
            // 400.
            if (camDelay < 700)
            {
                camDelay++;
            }
			
			// Below 400, the camera moves 2 units per frame in -x until it passes newPos.x, while
			// the level timer is held at its start.
			if(camDelay<400)
			{
			      if(transform.position.x>newPos.x)
		      {
		      transform.position=new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
		      }
			  ResetTimer();
				gameActive=0;
				
			}
			else
			{
			// From 400 to 599 the follow lerp uses rate 1, and after that rate 3; smooth also sets
			// the rotation speed in SmoothLookAt.
			if(camDelay<600)
			{
			     smooth = 1;
			}
			else
			{
				smooth = 3;
			}
		     
		      transform.position =Vector3.Lerp(this.transform.position, newPos, smooth * Time.deltaTime);

		      SmoothLookAt();
			gameActive = 1;
			}
		}
	}

	/// <summary>
	/// Starts at 4, but LateUpdate sets it to 1 or 3 before SmoothLookAt reads it.
	/// </summary>
	private float smooth = 4f;
	int countDownSeconds = 0;

	void Update()
	{
		// Clicks and taps are checked only when isLevelStart is set, where they can close the help
		// screen.
		if(isLevelStart == true)
		{
		   if (Input.GetMouseButton(0))
		   {
			MovementControl(Input.mousePosition);
		   }
		}
		
		
		// Update runs before LateUpdate, so this 2 is set back to 1 later in the same frame while
		// the camera follows.
		if(gameActive == 1)
		{
		gameActive = 2;
		}
		
		

	}

	void MovementControl(Vector2 position)
	{
		// Only a press inside the visible help image closes it, resumes time and marks help as
		// shown for later loads.
		if (helpPop.GetScreenRect().Contains(position) && helpPop.gameObject.activeInHierarchy)
		{
			helpPop.gameObject.SetActive(false);
			Time.timeScale = 1f;
			helpDisplayed = true;
			VehSelection.fromvehicle = false;
		}
	}

	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}

	void SmoothLookAt () 
	{
		if(camview=="cam1")
		{
			// The look target is offset from the player by +5 in x for cam1 and by -5 for cam2.
			relPlayerPosition = new Vector3(player.position.x + 5, player.position.y, player.position.z) - transform.position;
		}
		else
		{
		 relPlayerPosition = new Vector3(player.position.x-5, player.position.y, player.position.z) - transform.position;
		}
		Quaternion newRot = Quaternion.LookRotation (relPlayerPosition, Vector3.up);
		
		transform.rotation = Quaternion.Lerp (transform.rotation, newRot, smooth * Time.deltaTime);
	}
	
	Vector3 relPlayerPosition;
	
	void OnGUI()
	{
				
		//Pause
		GUIStyle pauseTxtStyle = new GUIStyle();
		pauseTxtStyle.font = myFont;
		pauseTxtStyle.normal.textColor = Color.black;
		pauseTxtStyle.fontSize = 20;
		
		// The skip button sets camDelay to 500, which jumps straight into the follow phase at rate
		// 1.
		if(gameActive >= 1)
		{
		if (!(gamePause) && GUI.Button(new Rect(Screen.width - 90, 20, 60, 60), "", pauseStyle))
		{
			// Pausing freezes time and shows the pause background; gamePause keeps this button
			// hidden until it is cleared.
			Time.timeScale = 0.0f;
			pauseBg.gameObject.SetActive(true);
			gamePause = true;
        
			if (GUI.Button(new Rect(Screen.width - 80, 2000, 50, 50), "", pauseStyle))
			{
			
			}
		} 
		}
		else if (helpDisplayed)
        {
            if (GUI.Button(new Rect((Screen.width / 2.2f), (Screen.height / 1.5f), Screen.height / 6f, Screen.height / 12f), "", SkipStyle))
            {
				gameActive = 1;
				camDelay=500;
				
			}
        }
		
		//timer
		
		GUIStyle style = new GUIStyle();
		style.font = myFont;
		style.normal.textColor = Color.black;
		style.fontSize = 25;
		
		// Time left counts from startTime, so with countDownSeconds at 0 it goes negative: 75.2 s
		// elapsed gives -75.2, rounded up to -75, which Abs shows as 01:15.
		float seconds = Time.time - startTime;
		restSeconds = countDownSeconds - seconds;
		
		roundedRestSeconds = Mathf.CeilToInt(restSeconds );
		displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
		displayMinutes = Mathf.Abs(roundedRestSeconds / 60);
 
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds); 

	}
	
	/// <summary>
	/// Moves the elapsed-time origin to now; LateUpdate calls it on every intro frame, so the clock
	/// effectively starts when following begins.
	/// </summary>
	public static void ResetTimer()
	{
		startTime = Time.time;
	}

	public Transform CameraPos;
	private float tempZoom;
		
	/// <summary>
	/// Static timer state, shared by all instances and readable from other classes.
	/// </summary>
	public static float startTime = 0.0f;
	public static float restSeconds = 0.0f;
	public static int roundedRestSeconds = 0;
	public static int displaySeconds = 0;
	public static int displayMinutes = 0;
	
	private string text;

	public static string LevelName;
	
	public static bool gamePause = false;
	public GUIStyle pauseStyle;
	public GUIStyle SkipStyle;
	
	public Font myFont;
	
}
