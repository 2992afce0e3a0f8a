/*
 * Enumerates three status bar modes: ignore, respect buttons, or respect.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	}
}
