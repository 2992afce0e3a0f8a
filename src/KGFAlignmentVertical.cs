/// <summary>
/// Enumerates vertical alignment choices: top, middle or bottom, numbered 0 to 2.
/// </summary>
public enum KGFAlignmentVertical
{
	Top = 0,
	Middle = 1,
	Bottom = 2
}
