// A small replacement for the touch joystick that Game2_Player2 reads, which is not part of src/:
// it sits on an object with a GUITexture, the joystick's pad.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	/// <summary>While a touch that began on the pad is held: its offset from the pad's centre over half
	/// the pad's size, each axis -1 to 1. Zero once no touch is held.</summary>
	public Vector2 position;
	int finger = -1;

	public void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
			if (Input.GetTouch(i).phase == TouchPhase.Began && guiTexture.HitTest(Input.GetTouch(i).position)) finger = i;
		if (finger < 0 || finger >= Input.touchCount || Input.GetTouch(finger).phase == TouchPhase.Ended)
		{
			finger = -1;
			position = new Vector2(0, 0);
			return;
		}
		Rect pad = guiTexture.GetScreenRect();
		Vector2 touch = Input.GetTouch(finger).position;
		position = new Vector2(System.Math.Clamp((touch.x - pad.x) / (pad.width / 2) - 1, -1, 1),
			System.Math.Clamp((touch.y - pad.y) / (pad.height / 2) - 1, -1, 1));
	}
}
