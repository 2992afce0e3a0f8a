/*
 * Enumerates four click failure reasons, from an invalid URI to an internal error.
 */
namespace ChartboostSDK
{
	public enum CBClickError
	{
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3
	}
}
