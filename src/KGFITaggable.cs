/// <summary>
/// Contract for objects that expose their string tags as an array.
/// </summary>
public interface KGFITaggable
{
	string[] GetTags();
}
