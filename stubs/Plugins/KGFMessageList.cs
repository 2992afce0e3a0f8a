// Stand-in for the KGF framework's message list, the return type of KGFIValidator.Validate; nothing calls into it.
public class KGFMessageList
{
}
