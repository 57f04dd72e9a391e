using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class AimingButton : MonoBehaviour {
    private int touchCount;
    public Texture2D AimTexture;
    public Texture2D AimNot;
    public float posx;
    public float posy;
    public float wid;
    public float heig;

    /// <summary>
    /// Runs each frame, in the editor too. The divisors scale the inset: on an 800-wide screen, wid
    /// 4 gives a width of 200.
    /// </summary>
    public void Update() {
        Rect rect = guiTexture.pixelInset;
        rect.width = Screen.width/wid;
        guiTexture.pixelInset = rect;
 
        rect = guiTexture.pixelInset;
        rect.height = Screen.height/heig;
        guiTexture.pixelInset = rect;
 
        rect = guiTexture.pixelInset;
        rect.x = Screen.width / 2 / posx;
        guiTexture.pixelInset = rect;
 
        rect = guiTexture.pixelInset;
        rect.y = Screen.height / 2 / posy;
        guiTexture.pixelInset = rect;
		
		// A touch starting on the button shows AimTexture, whatever the other touches; else any touch
		// shows AimNot, and with no touch the image stays as it is.
		for (int i = 0; i < Input.touchCount; i++) {

            Touch curTouch = Input.GetTouch ( i );
            if (curTouch.phase==TouchPhase.Began && guiTexture.HitTest(curTouch.position)) {

				touchCount++;
            guiTexture.texture = AimTexture;
            break;
			}else{
						guiTexture.texture = AimNot;
				}

			}
}
	}
