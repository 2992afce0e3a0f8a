/*
 * Loads the example scenes that hold the scripts no game scene uses, then drives them through Host
 * keys, touches, tilt and frames or through Play commands. Load resets the shared statics through
 * Play.Start before each scene, and the assertions then read the scripts' static flags, their
 * public fields and the transforms.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The scripts that the game's scenes don't hold, each in the example's scene named after it.
/// </summary>
public class ScriptsTests
{
	/// <summary>
	/// Opens the example's scene named after the script, as a user's `load` does.
	/// </summary>
	static T Load<T>(string scene) where T : Object
	{
		// Play.Start resets the statics that earlier tests changed, and the assertion stops the
		// test at once if the load does not report the scene.
		Play.Start();
		Assert.Contains("scene: " + scene, Play.Do("load " + scene));
		return Object.FindObjectOfType<T>();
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
		// The key must be released, or every later Run would still see it held.
		Host.Key(key, false);
	}

	[Fact]
	public void Bikemove3DrivesWhileSpaceIsHeldTurnsWithTiltAlwaysOffersResetAndFinishesWithNextLevelOnLevel2AfterAReplay()
	{
		bikemove_3 truck = Load<bikemove_3>("bikemove_3");
		Assert.Contains(Host.Buttons, b => b.Value == "Reset");
		Hold(KeyCode.Space, 30);
		Assert.True(bikemove_3.accelarate);
		Assert.True(truck.transform.position.x > 0);
		Host.Run(1);
		Assert.False(bikemove_3.accelarate);

		Host.Tilt(new Vector3(0.6f, 0, 0));
		Host.Run(60);
		Host.Tilt(Vector3.zero);
		// An up.z of 0.45 to 0.55 means the tilt turned the truck about 27 to 33 degrees.
		Assert.InRange(truck.transform.up.z, 0.45f, 0.55f);

		Hold(KeyCode.Space, 600);
		Assert.Contains(Host.Buttons, b => b.Value == "NEXT LEVEL");
		Click("Reset");
		Assert.Equal(0, Object.FindObjectOfType<bikemove_3>().transform.position.x);
		Hold(KeyCode.Space, 600);
		Assert.Contains("scene: Level2", Play.Do("press NEXT LEVEL"));
	}

	[Fact]
	public void NewbikeAndNewbikecopyDriveStayBrakedDriveOnTheKeyboardTurnInTheAirAndCarryTheirWheelMeshes()
	{
		Newbike<newbike>();
		Newbike<newbikecopy>();
	}

	static void Newbike<T>() where T : MonoBehaviour
	{
		// dynamic lets one body read WheelF, WheelR and WFmesh from either class, since the two
		// share no base type here.
		dynamic bike = Load<T>(typeof(T).Name);
		WheelCollider front = bike.WheelF, rear = bike.WheelR;
		Rigidbody body = front.transform.parent.rigidbody;
		Assert.Equal(-0.3f, body.centerOfMass.y);
		Click("Accelarate");
		// 15 / 2.7 is about 5.56 of motor torque on each wheel.
		Assert.Equal(15 / 2.7f, front.motorTorque);
		Assert.Equal(15 / 2.7f, rear.motorTorque);
		Assert.Equal(new Vector3(1.2f, 0.5f, 0), ((Transform)bike.WFmesh).position);
		Click("Brake");
		Host.Run(1);
		Assert.Equal(800, rear.brakeTorque);
		Assert.Equal(0, rear.motorTorque);

		Hold(KeyCode.W, 5);
		Assert.Equal(15 / 2.7f, rear.motorTorque);
		Assert.Equal(Vector3.zero, body.torque);
		body.transform.position = new Vector3(0, 5, 0);
		Hold(KeyCode.W, 5);
		Hold(KeyCode.D, 5);
		// Once lifted to y 5, W and D add body torque, while on the ground W added none, and the
		// front mesh follows its wheel up to y 4.3.
		Assert.Equal(new Vector3(500, 0, -2750), body.torque);
		Assert.Equal(new Vector3(1.2f, 4.3f, 0), ((Transform)bike.WFmesh).position);
	}

	[Fact]
	public void MultipletouchSetsNewbike1sFlagsSoItDrivesBelowMaxSpeedAndTiltsAtTiltvalue()
	{
		newbike1 bike = Load<newbike1>("newbike1");
		Camera camera = Camera.main;
		Host.Touch(camera.WorldToScreenPoint(Play.Find("Left").transform.position));
		Host.Run(60);
		Assert.True(multipletouch.left);
		Assert.False(multipletouch.acc);
		// up.z near -0.17 is a lean of about 10 degrees.
		Assert.InRange(bike.transform.up.z, -0.18f, -0.16f);
		Host.Touch(null);
		Host.Run(1);
		Assert.False(multipletouch.left);

		Host.Touch(camera.WorldToScreenPoint(Play.Find("Accelarate").transform.position));
		Host.Run(120);
		Assert.True(newbike1.accelarate);
		Assert.InRange(bike.currentSpeed, 2, 4);
		Assert.True(bike.transform.position.x > 0);
		Host.Touch(null);
	}

	[Fact]
	public void MultitouchdemoSizesItsFourButtonsAndHoldsEachFlagWhileItsKeyOrTouchIsHeld()
	{
		multitouchdemo demo = Load<multitouchdemo>("multitouchdemo");
		Assert.Equal(new Rect(0, 0, 106, 106), demo.buttonDriveBackwards.pixelInset);
		Host.Key(KeyCode.UpArrow, true);
		Host.Key(KeyCode.LeftArrow, true);
		Host.Run(3);
		Assert.True(multitouchdemo.accelG && multitouchdemo.Left);
		Assert.False(multitouchdemo.deAccelG || multitouchdemo.Right);
		Host.Key(KeyCode.UpArrow, false);
		Host.Key(KeyCode.LeftArrow, false);
		// The touch lands 50 pixels inside the 106-pixel square that starts at (1152, 72) and sets
		// only Right.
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
		// For the inputs (100, 50, 800, 480), the expected values are xval 2, xdashval 60,
		// ydashval 8 and zval 16.
		guiControl.buttoncalculations(100, 50, 800, 480);
		Assert.Equal(new float[] { 2, 60, 8, 16 }, new float[] { guiControl.xval, guiControl.xdashval, guiControl.ydashval, guiControl.zval });
	}

	[Fact]
	public void SavedataReadsTheShippedXml()
	{
		Assert.True(Resources.Load("myxml", typeof(TextAsset)) is TextAsset);
		Play.Start();
		// The savedata scene must read myxml without writing any log line.
		Assert.DoesNotContain("log:", Play.Do("load savedata"));
	}
}
