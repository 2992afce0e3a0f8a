/// <summary>
/// Contract for objects that validate themselves and return the results as a KGFMessageList.
/// </summary>
public interface KGFIValidator
{
	KGFMessageList Validate();
}
