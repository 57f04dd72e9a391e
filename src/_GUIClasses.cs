/*
 * Rescales this GUITexture's pixel inset, laid out for an 800×480 screen, to the current screen
 * size once at Start.
 */
using UnityEngine;
[System.Serializable]

public class _GUIClasses : MonoBehaviour {
	public float posX;
	public float posY;
	public float shirina;
	public float vysota;
	public float scrinWidth;
	public float scrinHeight;
	public float scrinBalansWidth;
	public float scrinBalansHeight;
	
	
	
	public void Start ()  
	{
		posX = guiTexture.pixelInset.x;
		posY = guiTexture.pixelInset.y;
		shirina = guiTexture.pixelInset.width;
		vysota = guiTexture.pixelInset.height;
		scrinWidth = Screen.width;
		scrinHeight = Screen.height;
		// Each ratio is reference over actual size, so dividing by it scales up. On a 1600×960
		// screen the ratio is 0.5, and an x of 100 becomes 200.
		scrinBalansWidth = 800 / scrinWidth; 
		scrinBalansHeight = 480 / scrinHeight;
		
		Rect inset = guiTexture.pixelInset;
		inset.x = posX/scrinBalansWidth;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = posY/scrinBalansHeight;
		guiTexture.pixelInset = inset;
		
		inset = guiTexture.pixelInset;
		inset.width = shirina/scrinBalansWidth;
		guiTexture.pixelInset = inset;
		
		inset = guiTexture.pixelInset;
		inset.height = vysota/scrinBalansHeight;
		guiTexture.pixelInset = inset;
		
	}
}
