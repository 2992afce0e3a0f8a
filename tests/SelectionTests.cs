/*
 * Drives the vehicle selection screen with scripted Play commands and checks the truck row
 * position, lock labels and buttons after each step. Each test restarts play and reaches the
 * screen by pressing START and then Level1.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
	/// <summary>
	/// Horizontal position of the Bikes row. Each btn_next moves it by -30, so one step reads -30
	/// and four steps read -120.
	/// </summary>
	static float Row()
	{
		return Play.Find("Bikes").transform.position.x;
	}

	[Fact]
	public void BrowsingToLockedTruck2ShowsItsLockAndATapOnItStaysThenPrevComesBackToTruck1AndItsPlayButton()
	{
		Play.Start();
		Play.Do("press START", "press Level1");
		string locked = Play.Do("mouse btn_next", "wait 60");
		Assert.Equal(-30, Row());
		Assert.Contains("Complete 2nd Level to Unlock", locked);
		Assert.Contains("LockBtn", locked);
		Assert.DoesNotContain("playbtn", locked);
		Assert.Contains("btn_prev", locked);
		Assert.Contains("scene: VehicleSelection", Play.Do("mouse truck2", "wait 2"));

		// The second prev finds clickCount already at zero and leaves it there.
		string back = Play.Do("mouse btn_prev", "wait 60", "mouse btn_prev", "wait 60");
		Assert.Equal(0, VehSelection.clickCount);
		Assert.Equal(0, Row());
		Assert.DoesNotContain("btn_prev", back);
		Assert.DoesNotContain("LockBtn", back);
		Assert.Contains("playbtn", back);
		Assert.Contains("scene: LoadingScene", Play.Do("mouse truck1"));
		Assert.Equal("truck1", PlayerPrefs.GetString(GameEnums.SelctedC_VehName));
	}

	[Fact]
	public void LevelsUnlockedOpensEachTruckAboveTwiceItsIndexNextStopsAtTruck5AndHomeOpensMenu()
	{
		Play.Start();
		Play.Do("press START", "press Level1");
		// With five levels unlocked, truck3 shows no lock, but truck4 still asks for the 6th
		// level.
		PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 5);
		Assert.DoesNotContain("LockBtn", Play.Do("mouse btn_next", "mouse btn_next"));
		Assert.Contains("Complete 6th Level to Unlock", Play.Do("mouse btn_next"));
		// The fifth next is past the last truck, so clickCount stays at 4 and btn_next is dimmed
		// to alpha 0.2.
		string last = Play.Do("mouse btn_next", "mouse btn_next", "wait 60");
		Assert.Equal(4, VehSelection.clickCount);
		Assert.Equal(-120, Row());
		Assert.Contains("Complete 8th Level to Unlock", last);
		Assert.Equal(0.2f, Play.Find("btn_next").guiTexture.color.a);
		Assert.Contains("scene: Menu", Play.Do("mouse btn_home"));
	}
}
