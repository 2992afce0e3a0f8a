using UnityEngine;

/// <summary>
/// On the spawned truck: mee is that truck, and accelerate follows bikemove's throttle.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour {
	public static int CurrentLevel = 1;
	public static Motorcycle_Controller mee;
	public bool accelerate;

	void Awake()
	{
		mee = this;
	}

	void Update()
	{
		accelerate = bikemove.accelarate;
	}
}
