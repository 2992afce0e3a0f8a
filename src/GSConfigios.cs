/*
 * Holds static configuration for sign-in state and score reporting: a sign-in flag, one
 * leaderboard ID and ten achievement IDs, all public static so other scripts can read them without
 * an instance.
 */
using UnityEngine;


public class GSConfigios: MonoBehaviour {



	/// <summary>
	/// Static bool, so it starts false and is shared by all instances.
	/// </summary>
	public static bool isSignG;
	/// <summary>
	/// Leaderboard identifier; ACH_1 to ACH_10 below are achievement identifiers, and none are
	/// readonly, so any assignment changes them for every reader.
	/// </summary>
	public static string LB_1 = "com.calvivia.msbestscore";
	public static string ACH_1 = "com.calvivia.msfirstoff";
	public static string ACH_2 = "com.calvivia.msprimeexploit";
	public static string ACH_3 = "com.calvivia.mschampionhustle";
	public static string ACH_4 = "com.calvivia.mscrazystunter";
	public static string ACH_5 =  "com.calvivia.msstuntbadge";
	public static string ACH_6 =  "com.calvivia.msbronzebadge";
	public static string ACH_7 =  "com.calvivia.mssilverbadge";
	public static string ACH_8 =  "com.calvivia.msgoldbadge";
	public static string ACH_9 =  "com.calvivia.mssuperstunter";
	public static string ACH_10 =  "com.calvivia.mstopstunter";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void authenticationSucceededEvent(string param)
	{
	}


	public static void pushscore(int score)
	{
	}

	public static void checkAchievments()
	{
	}
	
}
