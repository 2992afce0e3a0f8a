/*
 * Contract for custom GUI panels that supply a name, header and icon and render themselves.
 */
using UnityEngine;

public interface KGFICustomGUI
{
	string GetName();
	string GetHeaderName();
	Texture2D GetIcon();
	void Render();
}
