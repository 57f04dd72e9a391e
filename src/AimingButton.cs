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
        float progect_wideth = Screen.width/wid;
        Rect rect = guiTexture.pixelInset;
        rect.width = (progect_wideth);
        guiTexture.pixelInset = rect;
 
        float progect_heigh = Screen.height/heig;
        Rect rect2 = guiTexture.pixelInset;
        rect2.height = (progect_heigh);
        guiTexture.pixelInset = rect2;
 
        float progect_width = Screen.width / 2 / posx;                
        Rect rect3 = guiTexture.pixelInset;
        rect3.x = (progect_width);
        guiTexture.pixelInset = rect3;
 
        float progect_height = Screen.height / 2 / posy;              
        Rect rect4 = guiTexture.pixelInset;
        rect4.y = (progect_height);
        guiTexture.pixelInset = rect4;
		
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
