/*
 * Sizes this object's GUITexture in proportion to the screen, treating the texture's pixel size as
 * laid out for a 1280 by 800 page, and anchors the inset at 0,0.
 */
using UnityEngine;
public class GuiTextureResolution : MonoBehaviour {
    GUITexture mgui_btn;
    float GUIPageWidth = 1280;
    float GUIPageHeight = 800;
	void Start () {
        mgui_btn = gameObject.GetComponent<GUITexture>();
		GuiTextureSizer (mgui_btn);
	}
	
	/// <summary>
	/// Example: a 128 by 80 texture on a 1920 by 1200 screen gets a 192 by 120 inset. This runs
	/// once, from Start, so later resolution changes are not followed.
	/// </summary>
	void GuiTextureSizer (GUITexture GUITextureName) {	
		GUITextureName.pixelInset = new Rect(0, 0, (Screen.width * (GUITextureName.texture.width / GUIPageWidth)), (Screen.height * (GUITextureName.texture.height / GUIPageHeight)));
	}
}
