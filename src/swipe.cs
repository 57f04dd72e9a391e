/*
 * Spins this object about its local y axis while the first touch is dragged horizontally. The drag
 * is measured from where that touch began, and startPos is latched on the first frame a touch is
 * present.
 */
using UnityEngine;

[System.Serializable]

public class swipe : MonoBehaviour {

public float minSwipeDistY;
    public float minSwipeDistX;
    public GUIText Swipe;
 
    public bool  @bool;
    public  Vector2 startPos;
 

public void Update () {
if (Input.touchCount > 0) 
{
 Touch touch = Input. touches[0];
       if (@bool == false)
        {
           
            startPos = touch.position;
          @bool = true;
        }
                float  swipeValue = 0;
                
         // Only the absolute x offset counts, and minSwipeDistY is never read. A 100 px drag must
         // exceed minSwipeDistX to turn anything.
         float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
         if(swipeDistHorizontal > minSwipeDistX)
         {
         // Dragging right of the start gives +1 and dragging left gives −1.
         swipeValue = Mathf.Sign(touch.position.x - startPos.x);
        if(swipeValue > 0)
        {
Quaternion rotation = transform.rotation;
// Turns about y by half the drag distance in degrees per second while held, as swipe1 does.
rotation=rotation*Quaternion.Euler(0, Time.deltaTime*(swipeDistHorizontal/2), 0);
 transform.rotation = rotation;
  
		}
		else if (swipeValue < 0)
           { 
        
Quaternion rotation = transform.rotation;
rotation=rotation*Quaternion.Euler(0, -Time.deltaTime*(swipeDistHorizontal/2), 0);
 transform.rotation = rotation;

        }
	
	}}
	// Releasing all touches unlatches @bool so the next touch sets a new start point.
	if(Input.touchCount <= 0) @bool = false;
}
}
