using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh, as a new run of the program would, and plays commands through its reader.
/// </summary>
static class Play
{
	/// <summary>
	/// The more-games address goes through proxy; by default a closed port, so the banner's request fails at once.
	/// </summary>
	public static string Start(string proxy = "http://127.0.0.1:1")
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		HttpClient.DefaultProxy = new WebProxy(proxy);
		Levels.levelname = string.Empty;
		Motorcycle_Controller.CurrentLevel = 1;
		bikemove.levecompletecheck = 1;
		camer.gamePause = false;
		camer.savePoint1 = false;
		VehSelection.selectedbike = "truck1";
		BodyTriggerCs.cameraName = null;
		return Program.Start();
	}

	public static string Do(params string[] commands)
	{
		string report = null;
		foreach (string command in commands)
		{
			report = Program.Execute(command);
		}
		return report;
	}

	/// <summary>
	/// From START into Level1 with truck1, under the help screen.
	/// </summary>
	public static string ToLevel1()
	{
		Start();
		return Do("press START", "press Level1", "mouse truck1", "wait 1");
	}

	/// <summary>
	/// In Level1 with the help screen closed and the intro skipped.
	/// </summary>
	public static string Driving()
	{
		ToLevel1();
		return Do("mouse helpScreen", "press #1");
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}
}
