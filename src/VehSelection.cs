/*
 * Runs a vehicle selection screen with five trucks in a row. Start looks up the trucks and arrow
 * buttons, resets shared static flags, and hides the lock banner and the back arrow. Each Update
 * spins the showcase objects. On a left click it raycasts into the scene and acts on the name of
 * what was hit: a truck or the play button starts a level, the arrows move the static clickCount
 * index and slide the Bikes row, and the home button loads the menu. Unlock checks read
 * PlayerPrefs, and the chosen truck name is written both to PlayerPrefs and to the static
 * selectedbike for other scenes.
 */
using UnityEngine;

public class VehSelection : MonoBehaviour
{
	private Vector3 btn_nextpos = new Vector3(0.86f,0.34f,1f);
	private Vector3 btn_prevpos = new Vector3(0.04f,0.34f,1f);
	public static int currentSelectedCar = 1;
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
	private GameObject btn_prev;
	private GameObject btn_next;
	private GameObject car;
	private int totalnoofcars = 4;
	private int maxclicks = 3;
	
	public GameObject title;
	public GameObject LockBtn;
	public GameObject playbtn;
	public GUIText LevelLockInfo;
	private GUITexture bg;

	private MonoBehaviour[] scripts;
	/// <summary>
	/// Static, so the last truck name survives scene loads; each assignment copies the value just
	/// written to PlayerPrefs under GameEnums.SelctedC_VehName.
	/// </summary>
	public static string selectedbike = "truck1";
	private GameObject truck1;
	private GameObject truck2;
	private GameObject truck3;
	private GameObject truck4;
	private GameObject truck5;
	private Suspension2D MyLight;
	private GameObject[] allChildren;
	private GameObject Module;
	private Suspension2D childStats;
	/// <summary>
	/// Index of the truck shown in the row, from 0 for truck1 to totalBikes-1 (4) for truck5; the
	/// arrow handlers keep it in that range.
	/// </summary>
	public static int clickCount = 0;
	private int totalBikes=5;
	
	public static bool fromvehicle = false;
	/// <summary>
	/// Spacing between trucks in the Bikes row, used when sliding the row.
	/// </summary>
	private int increase=30;
	private GameObject rotobj;
	/// <summary>
	/// When another script sets this before the scene opens, goToOtherLevel advances to the next
	/// numbered level instead of the chosen one, then clears it.
	/// </summary>
	public static bool cameFromLevelCompeter = false;
	public GameObject Bikes;
	void Start()
	{
		btn_prev = GameObject.Find("btn_prev");
		btn_next = GameObject.Find("btn_next");
		camer.camDelay = 0;
		
		fromvehicle = false;
		// clickCount is static, so it is reset here to match the row starting on truck1.
		clickCount = 0;
		camer.savePoint1 = false;
		SmoothFollowCs.savePoint1 = false;
		truck1 = GameObject.Find("truck1");
		truck2 = GameObject.Find("truck2");
		truck3 = GameObject.Find("truck3");
		truck4 = GameObject.Find("truck4");
		truck5 = GameObject.Find("truck5");


		// rotobj is the truck that spins in Update, and it follows clickCount as the arrows move.
		rotobj = truck1;
		LockBtn.SetActive(false);
		
		// Offset and font size scale with the screen, e.g. 1920 by 1080 gives an offset of (128,
		// -13.5) and, by integer division, a font size of 76.
		LevelLockInfo.pixelOffset = new Vector2(Screen.width/15,-Screen.height/80f);
		
		LevelLockInfo.fontSize = Screen.width/25;
		LevelLockInfo.text = string.Empty;

		// The back arrow is made invisible at once because index 0 has nothing before it; the
		// next-arrow handler fades it in at index 1.
		iTween.FadeTo(btn_prev.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0));
		
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", 15, "time", 1, "delay", 0.1f));
	}

	void Update()
	{
		// This is set on every frame while this screen runs, and Start clears it; bikemove's Start
		// skips restoring Time.timeScale while it is true.
		fromvehicle = true;
		// An object tagged bikeround must exist in the scene, or bikeRound is null and the next
		// line throws.
		GameObject bikeRound = GameObject.FindWithTag("bikeround");
		
		// Both objects rotate by a fixed step per frame with no Time.deltaTime, so the spin rate
		// follows the frame rate.
		bikeRound.transform.RotateAround (Vector3.up, 0.005f );
		rotobj.transform.RotateAround (Vector3.up, 0.005f );
		
		// This clears an unlock message left over from a locked truck, and shows the play button
		// again, once the lock button is hidden.
		if (!LockBtn.activeSelf) {
			LevelLockInfo.text = string.Empty;
			playbtn.SetActive(true);
		}
		
		if( Input.GetMouseButtonDown( 0 ) )
		{
			// Convert mouse position to ray and assign to it's respective variable.
			ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			
			// Check to see what button the player clicked on.
			if( Physics.Raycast( ray, out hit, 300 ) )
			{
				// truck1 has no unlock check and can always be picked.
				if (hit.transform.name == "truck1") {
					PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck1");
					selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
					goToOtherLevel();
				}
				if (hit.transform.name == "truck2") {
					// truck2 opens once more than 2 levels are unlocked or its own PlayerPrefs
					// flag is the string "true"; truck3, truck4 and truck5 use thresholds 4, 6 and
					// 8. A click on a locked truck does nothing.
					if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>2 || PlayerPrefs.GetString(GameEnums.Bike2UnLocked)=="true") {
						PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck2");
						selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
						goToOtherLevel();
					}
				}
				if (hit.transform.name == "truck3") {
					if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>4  || PlayerPrefs.GetString(GameEnums.Bike3UnLocked)=="true") {
						PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck3");
						selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
						goToOtherLevel();
					}
				}
				if (hit.transform.name == "truck4") {
					if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>6 || PlayerPrefs.GetString(GameEnums.Bike4UnLocked)=="true") {
						PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck4");
						selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
						goToOtherLevel();
					}
				}
				
				
				if (hit.transform.name == "truck5") {
					if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>8 || PlayerPrefs.GetString(GameEnums.Bike5UnLocked)=="true") {
						PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck5");
						selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);

						goToOtherLevel();

					}
				}
				
				// The clickCount > 0 guard keeps the index from going below 0, so a click while
				// truck1 is shown is ignored. The new index then picks the truck to spin and its
				// lock state, and in this branch an unlocked truck is also written as the
				// selection.
				if (hit.transform.name == "btn_prev" && clickCount > 0) {
					clickCount--;
					if (clickCount == (totalBikes-1)) {
						rotobj = truck5;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>8 || PlayerPrefs.GetString(GameEnums.Bike5UnLocked)=="true") {
							LockBtn.SetActive (false);
							PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck5");
							selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text="Complete 8th Level to Unlock";
							playbtn.SetActive(false);
						}
					} else if (clickCount == (totalBikes-2)) {
						rotobj = truck4;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>6 || PlayerPrefs.GetString(GameEnums.Bike4UnLocked)=="true") {
							LockBtn.SetActive (false);
							PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck4");
							selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text="Complete 6th Level to Unlock";
							playbtn.SetActive(false);
						}
						// Stepping back from the last truck (index 4 to 3) raises the next arrow
						// from its dimmed 0.2 alpha to 0.5.
						iTween.FadeTo(btn_next.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.5));
					} else if (clickCount == 2) {
						rotobj = truck3;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>4 || PlayerPrefs.GetString(GameEnums.Bike3UnLocked)=="true") {
							LockBtn.SetActive (false);
							PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck3");
							selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text="Complete 4th Level to Unlock";
							playbtn.SetActive(false);
						}
					} else if (clickCount == 1) {
						rotobj = truck2;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>2 || PlayerPrefs.GetString(GameEnums.Bike2UnLocked)=="true") {
							LockBtn.SetActive (false);
							PlayerPrefs.SetString(GameEnums.SelctedC_VehName,"truck2");
							selectedbike=PlayerPrefs.GetString(GameEnums.SelctedC_VehName);
						}
						else {
							LockBtn.SetActive (true);
							playbtn.SetActive(false);
							LevelLockInfo.text="Complete 2nd Level to Unlock";
						}
					} else if (clickCount == 0) {
						// Back at truck1, the back arrow is hidden again and the play button is
						// forced on, because truck1 has no lock.
						iTween.FadeTo(btn_prev.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0));
						rotobj = truck1;
						LockBtn.SetActive (false);
						playbtn.SetActive(true);
					} 
					// The row's x is -30 times the index, so going from index 2 (x -60) back to 1
					// gives -30.
					if(clickCount<1)
					{
						iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*increase),"time",0.5));
					}
					else
					{iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*-increase),"time",0.5f));	}
				}

				// The guard keeps clickCount at most totalBikes-1. These lock checks mirror the
				// truck clicks above but only show or hide the banner and play button, leaving the
				// stored selection unchanged.
				if (hit.transform.name == "btn_next" && clickCount < (totalBikes-1)) {
					clickCount++;
					if (clickCount == 0) {
						rotobj = truck1;
						LockBtn.SetActive (false);
						playbtn.SetActive(false);
					} else if (clickCount == 1) {
						rotobj = truck2;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>2 || PlayerPrefs.GetString(GameEnums.Bike2UnLocked)=="true") {
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							playbtn.SetActive(false);
							LevelLockInfo.text="Complete 2nd Level to Unlock";
						}
						// Leaving truck1 fades the back arrow in to half alpha.
						iTween.FadeTo(btn_prev.gameObject, iTween.Hash("alpha", 0.5, "time", 0, "delay", 0.4));
					} else if (clickCount == 2) {
						rotobj = truck3;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>4 || PlayerPrefs.GetString(GameEnums.Bike3UnLocked)=="true") {
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							playbtn.SetActive(false);
							LevelLockInfo.text="Complete 4th Level to Unlock";
						}
					} else if (clickCount == 3) {
						rotobj = truck4;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>6 || PlayerPrefs.GetString(GameEnums.Bike4UnLocked)=="true") {
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							playbtn.SetActive(false);
							LevelLockInfo.text="Complete 6th Level to Unlock";
						}
					} else if (clickCount == 4) {
						rotobj = truck5;
						if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked)>8 || PlayerPrefs.GetString(GameEnums.Bike5UnLocked)=="true") {
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							playbtn.SetActive(false);
							LevelLockInfo.text="Complete 8th Level to Unlock";
						}
						// At the last truck the next arrow dims to 0.2 alpha.
						iTween.FadeTo(btn_next.gameObject, iTween.Hash("alpha", 0.2, "time", 0.5, "delay", 0.5));
					}
					// Slides the row to bring the current truck into view, e.g. index 3 moves
					// Bikes to x -90 over half a second.
					iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*-increase),"time",0.5f));
				}
				if( hit.transform.name == "btn_home" )
				{
					Application.LoadLevel("Menu");
				}
				if( hit.transform.name == "btn_play" )
				{
					// Play starts a level with whatever selection PlayerPrefs already holds;
					// nothing is written here.
					goToOtherLevel();
				}
			}
		}
	}
	
	/// <summary>
	/// Picks the scene to load. After a completed level it increments
	/// Motorcycle_Controller.CurrentLevel and loads "Level" plus the new number, so 3 becomes
	/// "Level4", then clears the flag. Otherwise a non-empty Levels.levelname is passed to
	/// Loading.levelName and LoadingScene is loaded; with an empty name nothing loads.
	/// </summary>
	private void goToOtherLevel(){
		if(cameFromLevelCompeter) {
			Motorcycle_Controller.CurrentLevel++;
			Application.LoadLevel("Level"+Motorcycle_Controller.CurrentLevel);
			
			cameFromLevelCompeter=false;
		}
		else if(Levels.levelname!=string.Empty)
		{
			Application.LoadLevel(Levels.levelname);
			Loading.levelName=Levels.levelname;
			Application.LoadLevel("LoadingScene");
		}

	}
}
