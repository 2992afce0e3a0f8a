/*
 * Checks the store side of the game: the more-games banner, which needs a reachable server, and
 * the product ids passed to the purchase success handler, with the PlayerPrefs keys and buy
 * buttons each one changes. The banner tests start a MoreGamesServer on a free port and pass its
 * address to Play.Start. They stop it in finally, so a failed assertion does not leave the socket
 * open.
 */
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void WithTheServerTheBannerShowsAndWebcloseHidesItWithoutItTheErrorIsLogged()
	{
		// With no server address the banner fetch fails, and an error line is logged instead of a
		// banner.
		string down = Play.Start() + Play.Do("wait 3");
		Assert.Contains("log: ERROR:", down);
		Assert.DoesNotContain("banner", down);

		// Port 0 lets the operating system pick a free port, and LocalEndpoint then gives the real
		// host and port for the URL.
		TcpListener server = MoreGamesServer.Listen(0);
		try
		{
			Play.Start("http://" + server.LocalEndpoint);
			string shown = Play.Do("wait 3");
			Assert.Contains("banner", shown);
			Assert.Contains("webclose", shown);
			Assert.Equal(64, Play.Find("strip").guiTexture.texture.width);
			string closed = Play.Do("mouse webclose");
			Assert.DoesNotContain("banner", closed);
			Assert.DoesNotContain("webclose", closed);
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void TheTruckAndAllLevelsSkusUnlockSoTruck3CanBeChosenAndOtherSkusChangeNothing()
	{
		Play.Start();
		IntegerInApps.Instance.purchaseSucessEvent(new GooglePurchase { productId = "coins1" });
		Assert.Equal(string.Empty, PlayerPrefs.GetString(GameEnums.Bike3UnLocked));
		// The truck unlock sets the Bike keys but leaves LevelsUnlocked at 0 and hides buybutton1.
		// unlockall later raises LevelsUnlocked to 10.
		IntegerInApps.Instance.purchaseSucessEvent(new GooglePurchase { productId = "unlocktrucks" });
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.Bike5UnLocked));
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		Assert.False(IOSStore.buybutton1.gameObject.activeSelf);
		IntegerInApps.Instance.purchaseSucessEvent(new GooglePurchase { productId = "unlockall" });
		Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		Assert.False(IOSStore.buybutton2.gameObject.activeSelf);
		Assert.True(IOSStore.buybutton.gameObject.activeSelf);

		// Two nexts bring truck3 into view. The purchases above unlocked it, so tapping it loads
		// Level1 with that truck.
		Play.Do("press START", "press Level1", "mouse btn_next", "mouse btn_next", "wait 40");
		Assert.Contains("scene: Level1", Play.Do("mouse truck3", "wait 1"));
		Assert.Equal("truck3", VehSelection.selectedbike);
		Assert.NotNull(Play.Find("monsterbike_truck3"));
	}

	[Fact]
	public void RemovingAdsHidesItsButtonAndThenNoBannerNorAdRequestComes()
	{
		TcpListener server = MoreGamesServer.Listen(0);
		try
		{
			Play.Start("http://" + server.LocalEndpoint);
			IntegerInApps.Instance.purchaseSucessEvent(new GooglePurchase { productId = "noads" });
			Assert.False(IOSStore.buybutton.gameObject.activeSelf);
			Play.Do("press START", "press Level1");
			string menu = Play.Do("mouse btn_home", "wait 3");
			Assert.Contains("scene: Menu", menu);
			Assert.DoesNotContain("banner", menu);
			Assert.DoesNotContain("Ad requested", Play.Do("press START", "press Level1", "mouse truck1", "wait 1"));
			Assert.Contains("scene: Level1", Program.Execute("wait 1"));
		}
		finally
		{
			server.Stop();
		}
	}
}
