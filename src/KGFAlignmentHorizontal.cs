/// <summary>
/// Enumerates horizontal alignment choices: left, middle or right, numbered 0 to 2.
/// </summary>
public enum KGFAlignmentHorizontal
{
	Left = 0,
	Middle = 1,
	Right = 2
}
