/*
 * Tests Level1's props by putting the body at a prop's x position, waiting, and then reading
 * positions, flags and GUI state. Each test starts again from Play.Driving.
 */
using UnityEngine;
using Xunit;

public class PropsTests
{
	[Fact]
	public void SavePoint1ShowsTheNoticeTheCrashDropsTheRiderAndTheLevelReturnsWithTheTruckThereSavePoint2AloneWithTheTruckAtTheStart()
	{
		Play.Driving();
		Play.Do("put body 40 1 0", "wait 150");
		Assert.Equal(new Vector3(40, 1, 0), BodyTriggerCs.SavedPos);
		Assert.True(camer.savePoint1);
		GUITexture notice = Play.Find("savePointText").guiTexture;
		Assert.Equal(1, notice.color.a);
		Assert.Equal(0.4f, notice.transform.position.x);

		GameObject rider = Play.Find("charwithanimray");
		// Tilting left long enough crashes the truck, which reloads Level1 and detaches the rider
		// with its own rigidbody and the falling animation.
		Assert.Contains("scene: Level1", Play.Do("mouse tiltleft 110"));
		Assert.NotNull(rider.rigidbody);
		Assert.Null(rider.transform.parent);
		Assert.Equal("CharAnim_Falling", rider.animation.playing);

		Assert.Contains("log: Ad requested for GAME_PLAY", Play.Do("wait 120"));
		Assert.Equal(new Vector3(40, 1, 0), Play.Find("body").transform.position);
		Assert.NotNull(Play.Find("charwithanimray").transform.parent);

		// A fresh start clears savePoint1, so passing only the point at x 105 and crashing
		// respawns the truck at (0, 1, 0).
		Play.Driving();
		Play.Do("put body 105 1 0", "wait 150", "mouse tiltleft 110", "wait 120");
		Assert.Equal(new Vector3(0, 1, 0), Play.Find("body").transform.position);
	}

	[Fact]
	public void AWheelOnTheCarrierRaisesTheBackGateThenTheCarrierRisesToItsTargetAndTheFrontGateDrops()
	{
		Play.Driving();
		Transform carrier = Play.Find("carrier").transform;
		Play.Do("put body 60 1 0", "wait 100");
		Assert.Equal(0.5f, Play.Find("backGate").transform.position.y);
		Play.Do("wait 50");
		Assert.Equal(2.5f, Play.Find("backGate").transform.position.y);
		Assert.Equal(-0.45f, carrier.position.y);
		Play.Do("wait 150");
		Assert.True(carrier.position.y >= 5);
		// The body rides 1.45 units above the raised carrier, compared to three decimal places.
		Assert.Equal(carrier.position.y + 1.45f, Play.Find("body").transform.position.y, 3);
		Assert.Equal(0.5f, Play.Find("frontGate").transform.position.y);
	}

	[Fact]
	public void TheRotateTriggerEasesItsObjectToTheTargetAndTrackFillMovesItsObjectToTheReference()
	{
		Play.Driving();
		Transform bridge = Play.Find("bridge").transform;
		// The bridge is still at -3 after 30 steps and only reaches level and upright after easing
		// for 600 more.
		Play.Do("put body 80 1 0", "wait 30");
		Assert.Equal(-3, bridge.position.y);
		Play.Do("wait 600");
		Assert.InRange(bridge.position.y, -0.01f, 0);
		Assert.InRange(bridge.up.y, 0.999f, 1);

		Play.Do("put body 95 1 0", "wait 70");
		Assert.Equal(-0.5f, Play.Find("fillBlock").transform.position.y);
	}
}
