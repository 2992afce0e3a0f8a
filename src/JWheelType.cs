/// <summary>
/// Selects front, back or all wheels; the value of All, 3, equals Front | Back.
/// </summary>
public enum JWheelType
{
	Front = 1,
	Back = 2,
	All = 3
}
