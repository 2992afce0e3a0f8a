/// <summary>
/// Debug levels ordered from eAll (0) to eOff (6), rising in severity.
/// </summary>
public enum KGFeDebugLevel
{
	eAll = 0,
	eDebug = 1,
	eInfo = 2,
	eWarning = 3,
	eError = 4,
	eFatal = 5,
	eOff = 6
}
