/// <summary>
/// Contract for 2D GUI elements that render themselves and report a layer number.
/// </summary>
public interface KGFIGui2D
{
	void RenderGUI();
	int GetLayer();
}
