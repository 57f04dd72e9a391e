/*
 * Each frame, loads scene 0 when any touch begins on this object's GUITexture.
 */
using UnityEngine;

[System.Serializable]
public class MainM : MonoBehaviour {
	private int touchCount;
    public void Update() {
		for (int i = 0; i < Input.touchCount; i++) {

            Touch curTouch = Input.GetTouch ( i );
            if (curTouch.phase==TouchPhase.Began && guiTexture.HitTest(curTouch.position)) {

				Application.LoadLevel(0);

			}
		}
	}
}
