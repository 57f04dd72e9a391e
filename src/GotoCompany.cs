/*
 * Acts as a mission button. Once menu.missionnow reaches nammission it hides the lock object. A
 * touch that begins on this object's GUITexture then shows the loading object and loads the scene
 * at build index levl, truncated to int.
 */
using UnityEngine;
[System.Serializable]

public class GotoCompany : MonoBehaviour {
	private int touchCount;
	public Menu menu;
	public float nammission;
	public GameObject loked;
	public float levl;
	public GameObject load;
	
	
	public void Start () 
	
	{
	
	
	}

	public void Update () 
	
	{
		if( (menu.missionnow >= nammission)){ 
			loked.SetActive(false);
			for(int i = 0; i < Input.touchCount; i++){//все касания по порядку
	            Touch touch = Input.GetTouch(i);//касание номер 1
                
                if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                    {
						 load.SetActive(true);
						Application.LoadLevel((int)levl);
                     }
             }// for			 
         }//if
         }
}
