// The engine's part of the game's scenes and truck prefabs: each is built in code with just the objects, names, tags and components that the scripts look up. No art: a blank texture where one is needed.
using UnityEngine;

/// <summary>
/// Each scene is a method that builds its objects from nothing. Register passes these methods to
/// Host by name. The builders share only the blank texture and the small helpers below.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One 1×1 texture serves every Picture, so each GUITexture has something to draw without any
	/// art.
	/// </summary>
	static readonly Texture2D blank = new Texture2D(1, 1);

	/// <summary>
	/// Registration order is the build index. START is also loaded as Menu.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("START", Menu);
		Host.AddScene("Menu", Menu);
		Host.AddScene("LEVELS", () => new GameObject("levels").AddComponent<Levels>());
		Host.AddScene("VehicleSelection", Selection);
		Host.AddScene("LoadingScene", LoadingScene);
		// Ten scenes, Level1 to Level10, use one builder, so every level has the same track. Their
		// names match the "Level"+i that Levels stores in levelname.
		for (int i = 1; i <= 10; i++)
		{
			Host.AddScene("Level" + i, Level);
		}
		Host.AddPrefab("monsterbike", () => Truck("monsterbike"));
		for (int i = 2; i <= 5; i++)
		{
			// The name is declared inside the loop, so each lambda captures its own copy. If the
			// lambdas used i, which is one variable shared by the whole loop, all four prefabs
			// would be built after the loop ends, as "monsterbike_truck6".
			string name = "monsterbike_truck" + i;
			Host.AddPrefab(name, () => Truck(name));
		}
		Host.AddScene("bikemove_3", Bikemove3);
		Host.AddScene("newbike", () => Fit(Body().AddComponent<newbike>()));
		Host.AddScene("newbikecopy", () => Fit(Body().AddComponent<newbikecopy>()));
		Host.AddScene("newbike1", Newbike1);
		Host.AddScene("multitouchdemo", Multitouchdemo);
		Host.AddScene("savedata", () => new GameObject("save").AddComponent<savedata>());
	}

	static GameObject Make(string name, Vector3 localPosition, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so the position is relative to the parent. For
		// example, btn2 at (-1.4, -0.7, 2) under the unrotated level camera at (150, 10, -35) ends
		// at world (148.6, 9.3, -33).
		g.transform.parent = parent;
		g.transform.localPosition = localPosition;
		return g;
	}

	/// <summary>
	/// A GUITexture at x, y (fractions of the screen), width by height pixels.
	/// </summary>
	static GUITexture Picture(string name, float x, float y, float width, float height)
	{
		GUITexture picture = Make(name, new Vector3(x, y, 0)).AddComponent<GUITexture>();
		picture.texture = blank;
		// The inset starts at 0, 0, so the picture's lower-left corner sits at the screen
		// fraction. A 0×0 picture is just that point, and Program.ScreenPoint taps there.
		picture.pixelInset = new Rect(0, 0, width, height);
		return picture;
	}

	static GUIText Label(string name, float x, float y, string text)
	{
		GUIText label = Make(name, new Vector3(x, y, 0)).AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	static GameObject Box(GameObject g, Vector3 size, Vector3 center = new Vector3(), bool trigger = false)
	{
		// The centre is in the object's local space, and the default is its origin. The object is
		// returned so that calls can be chained.
		Collider box = g.AddComponent<Collider>();
		box.size = size;
		box.center = center;
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Camera(Vector3 position)
	{
		GameObject camera = Make("Main Camera", position);
		// Camera.main finds the camera by this tag, and Program.ScreenPoint projects boxes through
		// it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// A button picture at x, y on the screen, tapped through a box at world in front of the camera.
	/// </summary>
	static GameObject Button(string name, float x, float y, Vector3 world)
	{
		GameObject button = Picture(name, x, y, 80, 80).gameObject;
		// The box centre is the world point minus the picture's position. For example, btn_prev at
		// (0.04, 0.34, 0) with world (-3.5, 1.5, -5) gets centre (-3.54, 1.16, -5). The box
		// therefore stands at the world point, and taps on it are projected from there.
		return Box(button, new Vector3(1, 1, 1), world - button.transform.position);
	}

	static void Menu()
	{
		GameObject menu = new GameObject("menu");
		menu.AddComponent<start>();
		menu.AddComponent<IOSStore>();
		menu.AddComponent<IntegerInApps>().allSkus = new string[] { "noads", "unlocktrucks", "unlockall", "coins1", "coins2", "coins3" };
		// IOSStore's Start finds these three by name, so their names must stay as they are.
		Picture("buybutton", 0.05f, 0.05f, 160, 60);
		Picture("buybutton1", 0.2f, 0.05f, 160, 60);
		Picture("buybutton2", 0.35f, 0.05f, 160, 60);
		Picture("banner", 0.25f, 0.8f, 640, 100).gameObject.AddComponent<loadMoreGames>();
		Picture("webclose", 0.9f, 0.9f, 48, 48).gameObject.AddComponent<closemoregames>();
		Picture("promo", 0.55f, 0.3f, 0, 0).gameObject.AddComponent<promoAllignment>();
		Picture("strip", 0.6f, 0.05f, 100, 100).gameObject.AddComponent<mGamesStrip>().gameImg = "http://moregames.example/mobilemoregames/icon.png";
	}

	static void Selection()
	{
		Camera(new Vector3(0, 2, -10));
		GameObject bikes = Make("Bikes", Vector3.zero);
		for (int i = 1; i <= 5; i++)
		{
			// The trucks stand 30 apart along x, from truck1 at 0 to truck5 at 120. Their names
			// are what "mouse truck1" taps.
			Box(Make("truck" + i, new Vector3(30 * (i - 1), 1, 0), bikes.transform), new Vector3(4, 2, 4));
		}
		Make("bikeround", Vector3.zero).tag = "bikeround";
		Button("btn_prev", 0.04f, 0.34f, new Vector3(-3.5f, 1.5f, -5));
		Button("btn_next", 0.86f, 0.34f, new Vector3(3.5f, 1.5f, -5));
		Button("btn_home", 0.04f, 0.85f, new Vector3(-3.5f, 3.5f, -5));
		Button("btn_play", 0.86f, 0.1f, new Vector3(3.5f, 0, -5));
		VehSelection selection = new GameObject("selection").AddComponent<VehSelection>();
		selection.Bikes = bikes;
		selection.title = Label("title", 0.4f, 0.9f, "SELECT YOUR TRUCK").gameObject;
		selection.LockBtn = Picture("LockBtn", 0.45f, 0.45f, 80, 80).gameObject;
		selection.playbtn = Picture("playbtn", 0.45f, 0.2f, 120, 60).gameObject;
		selection.LevelLockInfo = Label("LevelLockInfo", 0.3f, 0.3f, string.Empty);
	}

	static void LoadingScene()
	{
		Picture("Loading", 0, 0, 0, 0).gameObject.AddComponent<loaddd>();
		// Loading's Start loads Loading.levelName as soon as this scene starts.
		new GameObject("loading").AddComponent<Loading>();
	}

	/// <summary>
	/// A trigger that spans the track, standing at x on the ground.
	/// </summary>
	static GameObject Gate(string name, float x)
	{
		// The box is 1 deep in x and 20 wide in z, matching the ground's width. With the object at
		// y 1 and the centre raised 4, the box spans y 0 to 10. As a trigger it lets the truck
		// pass while BodyTriggerCs reads the gate's name.
		return Box(Make(name, new Vector3(x, 1, 0)), new Vector3(1, 10, 20), new Vector3(0, 4, 0), true);
	}

	/// <summary>
	/// The track runs along +x from playerPoint; the camera is made last, so that camer wakes with the level in place.
	/// </summary>
	static void Level()
	{
		// The ground is 1200 long and centred at 500, so it runs from x -100 to 1100. Its top is
		// at y 0.
		Box(Make("ground", new Vector3(500, -0.5f, 0)), new Vector3(1200, 1, 20));
		Make("playerPoint", new Vector3(0, 1, 0));
		// Along x the course runs: cam1 10, SavePoint1 40, carrier 60, rotateTrigger 80, trackFill
		// 95, circle 100, SavePoint2 105, cam2 110, Finish 130.
		Gate("cam1", 10);
		Gate("SavePoint1", 40);
		Gate("circle", 100);
		Gate("SavePoint2", 105);
		Gate("cam2", 110);
		Gate("Finish", 130);

		GameObject carrier = Box(Make("carrier", new Vector3(60, -0.45f, 0)), new Vector3(6, 1, 6));
		carrier.transform.rotation = Quaternion.Euler(90, 0, 0);
		truckCarrierVerticle lift = carrier.AddComponent<truckCarrierVerticle>();
		// The gates stand 3.5 either side of the carrier's x of 60, just beyond its 6-wide box.
		// The target stands 5 above the carrier.
		lift.backGate = Make("backGate", new Vector3(56.5f, 0.5f, 0));
		lift.frontGate = Make("frontGate", new Vector3(63.5f, 2.5f, 0));
		lift.targetObj = Make("carrierTarget", new Vector3(60, 5, 0));
		lift.posToIncrease = 2;

		AngleRotateTrigger turn = Box(Make("rotateTrigger", new Vector3(80, 2, 0)), new Vector3(1, 4, 20)).AddComponent<AngleRotateTrigger>();
		turn.delay = 1;
		// The bridge starts 3 below its target and tilted 45° about z. Its trigger stands 5 before
		// it.
		turn.objectToMove = Make("bridge", new Vector3(85, -3, 5));
		turn.objectToMove.transform.rotation = Quaternion.Euler(0, 0, 45);
		turn.targetObj = Make("bridgeTarget", new Vector3(85, 0, 5)).transform;

		TrackFill fill = Box(Make("trackFill", new Vector3(95, 2, 0)), new Vector3(1, 4, 20)).AddComponent<TrackFill>();
		fill.axisToMove = "y";
		fill.objectToMove = Make("fillBlock", new Vector3(100, -5, 0));
		fill.refObject = Make("fillRef", new Vector3(100, -0.5f, 0));

		Picture("pauseScreen", 0.25f, 0.25f, 0, 0);
		GUITexture help = Picture("helpScreen", 0.08f, 0.1f, 0, 0);
		// helpClose is parented after it has been placed at world (0.85, 0.8, 0). Deactivating
		// helpScreen also deactivates helpClose.
		Picture("helpClose", 0.85f, 0.8f, 48, 48).transform.parent = help.transform;
		Picture("savePointText", 0.8f, 0.7f, 0, 0);
		Label("Time", 0.02f, 0.95f, string.Empty);
		Label("speed", 0.02f, 0.9f, string.Empty);
		Label("FlipText", 0.4f, 0.6f, string.Empty);
		Make("flipEffect", Vector3.zero).AddComponent<ParticleSystem>();
		GameObject cameraPos = Make("CameraPos", new Vector3(0, 6, -20));

		GameObject camera = Camera(new Vector3(150, 10, -35));
		// While the camera is inactive, its new components do not wake. camer and multi therefore
		// wake only at SetActive(true), once CameraPos and isLevelStart have been set.
		camera.SetActive(false);
		camera.AddComponent<multi>();
		// The four controls are children of the camera, 2 in front of it, with 0.3 boxes. btn1 and
		// btn2 carry no script.
		Box(Make("btn2", new Vector3(-1.4f, -0.7f, 2), camera.transform), new Vector3(0.3f, 0.3f, 0.3f));
		Box(Make("tiltleft", new Vector3(-0.9f, -0.7f, 2), camera.transform), new Vector3(0.3f, 0.3f, 0.3f)).AddComponent<tiltleft>();
		Box(Make("tiltright", new Vector3(0.9f, -0.7f, 2), camera.transform), new Vector3(0.3f, 0.3f, 0.3f)).AddComponent<tiltrigth>();
		Box(Make("btn1", new Vector3(1.4f, -0.7f, 2), camera.transform), new Vector3(0.3f, 0.3f, 0.3f));
		camer follow = camera.AddComponent<camer>();
		follow.isLevelStart = true;
		follow.CameraPos = cameraPos.transform;
		camera.SetActive(true);
	}

	/// <summary>
	/// The truck: "body" carries the Rigidbody and the scripts, its wheels drive it along +x.
	/// </summary>
	static GameObject Truck(string name)
	{
		GameObject root = new GameObject(name);
		GameObject body = Box(Make("body", Vector3.zero, root.transform), new Vector3(3, 1, 1.6f));
		// The root holds only the body. Scripts and physics are on the body.
		body.AddComponent<Rigidbody>().mass = 1000;
		bikemove drive = body.AddComponent<bikemove>();
		drive.frontwheel = Wheel("front wheel", 1.2f, body);
		drive.rearwheel = Wheel("rear wheel", -1.2f, body);
		drive.gearratio = new float[] { 4, 3, 2.5f, 2, 1.5f, 1 };
		// Motorcycle_Controller's Awake sets mee, so the last truck spawned is mee.
		// JControlledCar's Start looks up flipEffect and FlipText, which only Level builds.
		body.AddComponent<Motorcycle_Controller>();
		body.AddComponent<BodyTriggerCs>();
		body.AddComponent<camTrigger>();
		body.AddComponent<JControlledCar>();
		Box(Make("motorcycle mm", Vector3.zero, body.transform), new Vector3(2, 1, 1));
		Make("charwithanimray", new Vector3(0, 1, 0), body.transform).AddComponent<Animation>();
		Make("riderProbe", new Vector3(1, 0.6f, 0), body.transform).AddComponent<playerColDetect>();
		return root;
	}

	static WheelCollider Wheel(string name, float x, GameObject body)
	{
		GameObject wheel = Box(Make(name, new Vector3(x, -0.5f, 0), body.transform), new Vector3(1.1f, 1.1f, 1.1f));
		// The box and the WheelCollider share one child, turned 90° about y, 0.5 below the body's
		// centre.
		wheel.transform.localRotation = Quaternion.Euler(0, 90, 0);
		return wheel.AddComponent<WheelCollider>();
	}

	/// <summary>
	/// Ground along +x, and a "body" with a Rigidbody and its centre of mass "CoM", for the scripts' own scenes.
	/// </summary>
	static GameObject Body()
	{
		Box(Make("ground", new Vector3(0, -0.5f, 0)), new Vector3(400, 1, 20));
		GameObject body = Box(Make("body", new Vector3(0, 1, 0)), new Vector3(1, 1, 1));
		body.AddComponent<Rigidbody>();
		// Fit finds CoM by name, so each scene builds a single Body.
		Make("CoM", new Vector3(0, -0.3f, 0), body.transform);
		return body;
	}

	/// <summary>
	/// Gives a bike script (newbike, newbikecopy, newbike1) its centre of mass, wheels and wheel meshes.
	/// </summary>
	static dynamic Fit(dynamic bike)
	{
		// bike is dynamic so that one method can fill three unrelated script types. Each field is
		// resolved when it is assigned, and a type lacking one of these fields throws at run time.
		GameObject body = bike.gameObject;
		bike.CoM = GameObject.Find("CoM").transform;
		bike.WheelF = Wheel("front wheel", 1.2f, body);
		bike.WheelR = Wheel("rear wheel", -1.2f, body);
		// The wheel meshes are unparented empty objects at the origin.
		bike.WFmesh = Make("front mesh", Vector3.zero).transform;
		bike.WRmesh = Make("rear mesh", Vector3.zero).transform;
		return bike;
	}

	static void Bikemove3()
	{
		GameObject body = Body();
		bikemove_3 truck = body.AddComponent<bikemove_3>();
		truck.frontwheel = Wheel("front wheel", 1.2f, body);
		truck.rearwheel = Wheel("rear wheel", -1.2f, body);
		truck.gearratio = new float[] { 4, 3, 2 };
		// The finish stands at x 40 on the 400-long ground, which runs from -200 to 200.
		Gate("Finish", 40);
	}

	/// <summary>
	/// multipletouch's pad covers the screen's lower right quarter; its touch boxes stand between the camera and the bike.
	/// </summary>
	static void Newbike1()
	{
		Camera(new Vector3(0, 3, -10));
		// The touch boxes stand at z -6, between the camera at -10 and the bike at 0. Their taps
		// project from there.
		Box(Make("Accelarate", new Vector3(1.5f, 2, -6)), new Vector3(1, 1, 1));
		Box(Make("Left", new Vector3(-2, 2, -6)), new Vector3(1, 1, 1));
		Box(Make("Right", new Vector3(-0.5f, 2, -6)), new Vector3(1, 1, 1));
		Picture("pad", 0.5f, 0, 640, 360).gameObject.AddComponent<multipletouch>();
		// Fit returns dynamic, which is converted back to newbike1 at run time.
		newbike1 bike = Fit(Body().AddComponent<newbike1>());
		bike.inputValue = 100;
		bike.MaxSpeed = 3;
	}

	static void Multitouchdemo()
	{
		multitouchdemo demo = new GameObject("demo").AddComponent<multitouchdemo>();
		// The four pictures are 0×0. demo holds them by reference, so their object names are not
		// looked up.
		demo.buttonTurnRight = Picture("right", 0.9f, 0.1f, 0, 0);
		demo.buttonTurnLeft = Picture("left", 0.75f, 0.1f, 0, 0);
		demo.buttonDrive = Picture("drive", 0.1f, 0.1f, 0, 0);
		demo.buttonDriveBackwards = Picture("back", 0.25f, 0.1f, 0, 0);
	}
}
