/*
 * Turns this object about its local y axis like swipe does, at half the horizontal drag in degrees
 * per second, through transform.Rotate. It starts at a drag equal to minSwipeDistX, and swipeValue
 * and swipeDistHorizontal keep their last values as public fields.
 */
using UnityEngine;
[System.Serializable]

public class swipe1 : MonoBehaviour {

 public float minSwipeDistY;
    public float minSwipeDistX;
    public GUIText Swipe;
 
    public bool  @bool;
    public  Vector2 startPos;
 
    public float swipeValue;
    public float  swipeDistHorizontal;

public void Update () {
 
   if( Input.touchCount > 0) 
{
	 Touch touch = Input. touches[0];
     if (@bool== false)
        {
           
            startPos = touch.position;
          @bool = true;
        }
        
	
	 
         swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
if(swipeDistHorizontal >= minSwipeDistX)
		{
			swipeValue = Mathf.Sign(touch.position.x - startPos.x);
        if(swipeValue > 0)
 
transform.Rotate(Vector3.up * Time.deltaTime * (swipeDistHorizontal/2));
 
		else if (swipeValue < 0)
 
transform.Rotate(Vector3.down * Time.deltaTime * (swipeDistHorizontal/2));

	}}
	 if(Input.touchCount == 0) @bool= false;
	 
	 }// function Update ()
}
