/*
 * Rescales the attached GUIText once at start from an 800 by 480 layout to the current screen,
 * scaling each offset axis by its own ratio and the font size by height only.
 */
using UnityEngine;

[System.Serializable]
public class GUItextreg : MonoBehaviour {

    private float pos_X;
    private float pos_Y;
    private int textSize;
    private float scrinWidth;
    private float scrinHeight;
    private float BalansWidth;
    private float BalansHeight;
   
    void Start () {
        pos_X = guiText.pixelOffset.x;
        pos_Y = guiText.pixelOffset.y;
        textSize = guiText.fontSize;
        scrinWidth = Screen.width;
        scrinHeight = Screen.height;
        // For example, a 1600-wide screen gives 0.5, so an x offset of 100 becomes 200.
        BalansWidth = (800 / scrinWidth);
        BalansHeight = (480 / scrinHeight);
        Vector2 offset = guiText.pixelOffset;
        offset.x = pos_X / BalansWidth;
        guiText.pixelOffset = offset;
        offset = guiText.pixelOffset;
        offset.y = pos_Y / BalansHeight;
        guiText.pixelOffset = offset;
        guiText.fontSize = (int)(textSize / BalansHeight);
    }
}
