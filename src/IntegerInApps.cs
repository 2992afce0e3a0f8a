/*
 * Grants the reward for a completed Google purchase by matching its product id against the SKUs in
 * allSkus, in order: ad removal, bikes 2 to 5 unlocked, or those bikes plus ten levels. Each grant
 * also hides the matching IOSStore buy button.
 */
using UnityEngine;

public class IntegerInApps : MonoBehaviour
{
	public string[] allSkus;

	public string key;

	private static IntegerInApps _instance;

	/// <summary>
	/// Finds the first instance in the scene on first access, then caches it; stays null if none
	/// exists.
	/// </summary>
	public static IntegerInApps Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType<IntegerInApps>();
			}
			return _instance;
		}
	}

	private void Start()
	{
	}

	public void purchaseSucessEvent(GooglePurchase purchase)
	{
		Debug.Log("Purchased successfully");
		// Later SKUs are read only when earlier ones fail to match.
		if (purchase.productId == allSkus[0])
		{
			PromiseAdsManager.Instance.RemoveAds();
			IOSStore.buybutton.gameObject.SetActive(value: false);
		}
		else if (purchase.productId == allSkus[1])
		{
			PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "true");
			IOSStore.buybutton1.gameObject.SetActive(value: false);
		}
		else if (purchase.productId == allSkus[2])
		{
			// Overwrites any stored level count with 10, even a higher one.
			PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
			PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "true");
			IOSStore.buybutton2.gameObject.SetActive(value: false);
		}
		else if (purchase.productId != allSkus[3] && purchase.productId != allSkus[4] && purchase.productId == allSkus[5])
		{
		}
	}
}
