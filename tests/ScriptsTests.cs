using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The scripts that no scene of the example holds, each on an object of a scene that the test builds.
/// </summary>
public class ScriptsTests
{
	static void Scene(Action build)
	{
		Time.timeScale = 1;
		Host.AddScene("Test", build);
		Application.LoadLevel("Test");
		Host.Run(1);
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = position;
		return g;
	}

	static GameObject Box(GameObject g, bool trigger = false)
	{
		g.AddComponent<Collider>().isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Ground along +x, and a body with a Rigidbody whose wheels face +x.
	/// </summary>
	static GameObject Body(float y = 1)
	{
		Box(Make("ground", new Vector3(0, -0.5f, 0))).GetComponent<Collider>().size = new Vector3(400, 1, 20);
		GameObject body = Box(Make("body", new Vector3(0, y, 0)));
		body.AddComponent<Rigidbody>();
		Make("CoM", new Vector3(0, -0.3f, 0), body.transform);
		return body;
	}

	static WheelCollider Wheel(GameObject body, float x)
	{
		GameObject wheel = Make(x > 0 ? "front wheel" : "rear wheel", new Vector3(x, -0.5f, 0), body.transform);
		wheel.transform.localRotation = Quaternion.Euler(0, 90, 0);
		return wheel.AddComponent<WheelCollider>();
	}

	/// <summary>
	/// Gives a bike script its centre of mass, wheels and wheel meshes.
	/// </summary>
	static dynamic Fit(dynamic bike, GameObject body)
	{
		bike.CoM = Play.Find("CoM").transform;
		bike.WheelF = Wheel(body, 1.2f);
		bike.WheelR = Wheel(body, -1.2f);
		bike.WFmesh = Make("front mesh", Vector3.zero).transform;
		bike.WRmesh = Make("rear mesh", Vector3.zero).transform;
		return bike;
	}

	/// <summary>
	/// Presses a GUI button of the last frame through the example's command reader.
	/// </summary>
	static void Click(string label)
	{
		Program.Execute("press " + label);
	}

	static void Hold(KeyCode key, int frames)
	{
		Host.Key(key, true);
		Host.Run(frames);
		Host.Key(key, false);
	}

	[Fact]
	public void Bikemove3DrivesWhileSpaceIsHeldTurnsWithTiltAlwaysOffersResetAndFinishes()
	{
		bikemove_3 truck = null;
		Scene(() =>
		{
			GameObject body = Body();
			truck = body.AddComponent<bikemove_3>();
			truck.frontwheel = Wheel(body, 1.2f);
			truck.rearwheel = Wheel(body, -1.2f);
			truck.gearratio = new float[] { 4, 3, 2 };
			Box(Make("Finish", new Vector3(40, 1, 0)), true).GetComponent<Collider>().size = new Vector3(1, 10, 20);
		});
		Assert.Contains(Host.Buttons, b => b.Value == "Reset");
		Hold(KeyCode.Space, 30);
		Assert.True(bikemove_3.accelarate);
		Assert.True(truck.transform.position.x > 0);
		Host.Run(1);
		Assert.False(bikemove_3.accelarate);

		Host.Tilt(new Vector3(0.6f, 0, 0));
		Host.Run(60);
		Host.Tilt(Vector3.zero);
		Assert.InRange(truck.transform.up.z, 0.45f, 0.55f);

		Hold(KeyCode.Space, 600);
		Assert.Contains(Host.Buttons, b => b.Value == "NEXT LEVEL");
		Click("Reset");
		Assert.Equal(0, Object.FindObjectOfType<bikemove_3>().transform.position.x);
	}

	[Fact]
	public void NewbikeAndNewbikecopyDriveBrakeTurnInTheAirAndCarryTheirWheelMeshes()
	{
		Newbike<newbike>();
		Newbike<newbikecopy>();
	}

	static void Newbike<T>() where T : MonoBehaviour, new()
	{
		dynamic bike = null;
		Scene(() =>
		{
			GameObject body = Body();
			bike = Fit(body.AddComponent<T>(), body);
		});
		WheelCollider front = bike.WheelF, rear = bike.WheelR;
		Rigidbody body = front.transform.parent.rigidbody;
		Assert.Equal(-0.3f, body.centerOfMass.y);
		Click("Accelarate");
		Assert.Equal(15 / 2.7f, front.motorTorque);
		Assert.Equal(15 / 2.7f, rear.motorTorque);
		Assert.Equal(new Vector3(1.2f, 0.5f, 0), ((Transform)bike.WFmesh).position);
		Click("Brake");
		Assert.Equal(800, rear.brakeTorque);
		Assert.Equal(0, rear.motorTorque);

		Hold(KeyCode.W, 5);
		Assert.Equal(Vector3.zero, body.torque);
		body.transform.position = new Vector3(0, 5, 0);
		Hold(KeyCode.W, 5);
		Hold(KeyCode.D, 5);
		Assert.Equal(new Vector3(500, 0, -2750), body.torque);
		Assert.Equal(new Vector3(1.2f, 4.3f, 0), ((Transform)bike.WFmesh).position);
	}

	[Fact]
	public void MultipletouchSetsNewbike1sFlagsSoItDrivesBelowMaxSpeedAndTiltsAtTiltvalue()
	{
		newbike1 bike = null;
		Scene(() =>
		{
			Make("Main Camera", new Vector3(0, 3, -10)).tag = "MainCamera";
			Play.Find("Main Camera").AddComponent<Camera>();
			Box(Make("Accelarate", new Vector3(2, 1, 0)));
			Box(Make("Left", new Vector3(-4, 1, 0)));
			Box(Make("Right", new Vector3(-2, 1, 0)));
			GUITexture pad = Make("pad", new Vector3(0.5f, 0, 0)).AddComponent<GUITexture>();
			pad.pixelInset = new Rect(0, 0, 640, 360);
			pad.gameObject.AddComponent<multipletouch>();
			GameObject body = Body(20);
			bike = Fit(body.AddComponent<newbike1>(), body);
			bike.inputValue = 100;
			bike.MaxSpeed = 3;
		});
		Camera camera = Camera.main;
		Host.Touch(camera.WorldToScreenPoint(new Vector3(-4, 1, 0)));
		Host.Run(60);
		Assert.True(multipletouch.left);
		Assert.False(multipletouch.acc);
		Assert.InRange(bike.transform.up.z, -0.18f, -0.16f);
		Host.Touch(null);
		Host.Run(1);
		Assert.False(multipletouch.left);

		Host.Touch(camera.WorldToScreenPoint(new Vector3(2, 1, 0)));
		Host.Run(120);
		Assert.True(newbike1.accelarate);
		Assert.InRange(bike.currentSpeed, 2, 4);
		Host.Touch(null);
	}

	[Fact]
	public void MultitouchdemoSizesItsFourButtonsAndHoldsEachFlagWhileItsKeyOrTouchIsHeld()
	{
		multitouchdemo demo = null;
		Scene(() =>
		{
			demo = new GameObject("demo").AddComponent<multitouchdemo>();
			demo.buttonTurnRight = Make("right", new Vector3(0.9f, 0.1f, 0)).AddComponent<GUITexture>();
			demo.buttonTurnLeft = Make("left", new Vector3(0.75f, 0.1f, 0)).AddComponent<GUITexture>();
			demo.buttonDrive = Make("drive", new Vector3(0.1f, 0.1f, 0)).AddComponent<GUITexture>();
			demo.buttonDriveBackwards = Make("back", new Vector3(0.25f, 0.1f, 0)).AddComponent<GUITexture>();
		});
		Assert.Equal(new Rect(0, 0, 106, 106), demo.buttonDriveBackwards.pixelInset);
		Host.Key(KeyCode.UpArrow, true);
		Host.Key(KeyCode.LeftArrow, true);
		Host.Run(3);
		Assert.True(multitouchdemo.accelG && multitouchdemo.Left);
		Assert.False(multitouchdemo.deAccelG || multitouchdemo.Right);
		Host.Key(KeyCode.UpArrow, false);
		Host.Key(KeyCode.LeftArrow, false);
		Host.Touch(new Vector2(1152 + 50, 72 + 50));
		Host.Run(1);
		Assert.True(multitouchdemo.Right);
		Assert.False(multitouchdemo.accelG || multitouchdemo.Left);
		Host.Touch(null);
		Host.Run(1);
		Assert.False(multitouchdemo.Right);
	}

	[Fact]
	public void ButtoncalculationsGivesTheScalingValues()
	{
		guiControl.buttoncalculations(100, 50, 800, 480);
		Assert.Equal(new float[] { 2, 60, 8, 16 }, new float[] { guiControl.xval, guiControl.xdashval, guiControl.ydashval, guiControl.zval });
	}

	[Fact]
	public void SavedataReadsTheShippedXml()
	{
		Assert.True(Resources.Load("myxml", typeof(TextAsset)) is TextAsset);
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Scene(() => new GameObject("save").AddComponent<savedata>());
		Console.SetOut(console);
		Assert.Equal(string.Empty, log.ToString());
	}
}
