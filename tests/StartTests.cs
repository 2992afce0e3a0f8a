/*
 * Follows one full start path from the menu, through the level and truck choice and the loading
 * scene, into Level1. It then checks the help screen that covers the level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void MenuLevelsAndTruck1LeadThroughLoadingIntoLevel1UnderTheHelpScreen()
	{
		Assert.Contains("buttons: [1] START", Play.Start());
		Assert.Contains("[10] Level10", Play.Do("press START"));
		Assert.Contains("scene: VehicleSelection", Play.Do("press Level1"));
		Assert.Equal(1, Motorcycle_Controller.CurrentLevel);
		Assert.Contains("scene: LoadingScene", Play.Do("mouse truck1"));

		string level = Play.Do("wait 1");
		Assert.Contains("scene: Level1", level);
		Assert.Contains("log: Ad requested for GAME_PLAY", level);
		Assert.Contains("helpScreen", level);
		Assert.Equal(new Vector3(0, 1, 0), Play.Find("monsterbike").transform.position);
		// The level clock still reads 0.0 after sixty waits while the help screen is shown.
		Assert.Contains("TIME :: 0.0", Play.Do("wait 60"));

		string open = Play.Do("mouse helpScreen");
		Assert.DoesNotContain("helpScreen", open);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains(Host.Buttons, b => b.Value == string.Empty && b.Key.y == Screen.height / 1.5f);
	}
}
