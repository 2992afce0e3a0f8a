/*
 * Declares just one static flag, savePoint1, which keeps its value across scene loads.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour {
	public static bool savePoint1;
}
