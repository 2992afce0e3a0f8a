/*
 * Drives Level1 with the Play helpers and checks the reports, statics and scene objects
 * afterwards. Each test begins with Play.Driving or Play.ToLevel1, which reset the shared static
 * state first, so the tests rely on running one at a time, as the assembly attribute in Play
 * requires.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void ThrottleOnBtn1RaisesSpeedAndGearAndBringsTheTruckToFinishThenNextLevelOpensLevel2AlsoOnAReplay()
	{
		Play.Driving();
		bikemove truck = Object.FindObjectOfType<bikemove>();
		camer follow = Object.FindObjectOfType<camer>();
		Play.Do("touch btn1 150");
		// After the throttle hold, the camera has pulled back past z -10, cam1 is the named
		// camera, and the camera sits between 8 units behind and 2 ahead of the truck.
		Assert.True(follow.camview1.z < -10);
		Assert.Equal("cam1", BodyTriggerCs.cameraName);
		Assert.InRange(follow.transform.position.x - truck.transform.position.x, -8, 2);

		string driving = Play.Do("touch btn1 180");
		Assert.True(truck.currentgear > 0);
		Assert.DoesNotContain("SPEED ::0.0", driving);
		Assert.DoesNotContain("TIME :: 0.0", driving);
		Assert.Contains("NEXT LEVEL", Play.Do("wait 60"));
		// The finish freezes time, and NEXT LEVEL must restore it to 1 and place the body at its
		// Level2 start.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("scene: Level2", Play.Do("press NEXT LEVEL"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Vector3(0, 1, 0), Play.Find("body").transform.position);

		// Level1 again from LEVELS: its NEXT LEVEL still opens Level2.
		Play.Do("press LEVELS", "press Level1", "mouse truck1", "wait 1", "mouse helpScreen", "press #1", "put body 130 1 0");
		Assert.Contains("scene: Level2", Play.Do("press NEXT LEVEL"));
	}

	[Fact]
	public void Btn2BrakesTheRearWheelAndTheTiltButtonsTurnTheTruckAboutZ()
	{
		Play.Driving();
		bikemove truck = Object.FindObjectOfType<bikemove>();
		Play.Do("touch btn1 60", "touch btn2 1");
		Assert.Equal(5000, truck.rearwheel.brakeTorque);
		Play.Do("mouse tiltright 30");
		// up.x below -0.6 means a lean of more than about 37 degrees, since asin(0.6) is 36.9;
		// tilting left must bring it back within about 8 degrees of upright, since acos(0.99) is
		// 8.1.
		Assert.True(truck.transform.up.x < -0.6f);
		Play.Do("mouse tiltleft 30");
		Assert.True(truck.transform.up.y > 0.99f);
	}

	[Fact]
	public void BelowMinus15TimeStopsAndResetReloadsTheLevel()
	{
		Play.Driving();
		// Only y below -15 counts as a fall, so -14 shows no Reset and -16 does.
		Assert.DoesNotContain("Reset", Play.Do("put body 20 -14 0"));
		Assert.Contains("Reset", Play.Do("put body 20 -16 0"));
		Assert.Equal(0, Time.timeScale);
		string reset = Play.Do("press Reset");
		Assert.Contains("scene: Level1", reset);
		Assert.DoesNotContain("Reset", reset);
		Assert.Equal(new Vector3(0, 1, 0), Play.Find("body").transform.position);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GearsShiftUpAboveMaxengrpmDownBelowMinengrpmAndStayWhenNoGearFits()
	{
		// Under the help screen time stands still, so only the script changes the wheels.
		Play.ToLevel1();
		bikemove truck = Object.FindObjectOfType<bikemove>();
		// Each row is front wheel rpm, starting gear and expected gear: 900 in gear 0 shifts to 1,
		// 4000 in gear 0 stays, 300 in gear 5 drops to 0, and 200 in gear 5 stays.
		float[][] cases = { new float[] { 900, 0, 1 }, new float[] { 4000, 0, 0 }, new float[] { 300, 5, 0 }, new float[] { 200, 5, 5 } };
		foreach (float[] c in cases)
		{
			truck.frontwheel.rpm = c[0];
			truck.currentgear = (int)c[1];
			Play.Do("wait 1");
			Assert.Equal((int)c[2], truck.currentgear);
		}
	}

	[Fact]
	public void PauseStopsTimeAndShowsThePauseScreen()
	{
		Play.Driving();
		string paused = Play.Do("press #1");
		Assert.Contains("pauseScreen", paused);
		Assert.Equal(0, Time.timeScale);
		Assert.True(camer.gamePause);
	}
}
