/// <summary>
/// PlayerPrefs keys shared by the truck selection and the store.
/// </summary>
public class GameEnums
{
	public static string SelctedC_VehName = "SelctedC_VehName";
	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string Bike2UnLocked = "Bike2UnLocked";
	public static string Bike3UnLocked = "Bike3UnLocked";
	public static string Bike4UnLocked = "Bike4UnLocked";
	public static string Bike5UnLocked = "Bike5UnLocked";
}
