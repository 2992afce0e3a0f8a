/// <summary>
/// Enumerates the two orientations, horizontal as 0 and vertical as 1.
/// </summary>
public enum KGFOrientation
{
	Horizontal = 0,
	Vertical = 1
}
