/// <summary>
/// Contract for types that draw inspector GUI for an object and are told whether it is a prefab.
/// </summary>
public interface KGFICustomInspectorGUI
{
	void DrawInspectorGUI(object theObject, bool theIsPrefab);
}
