using UnityEngine;
[System.Serializable]

public class ControlAm : MonoBehaviour {
	private int touchCount;
	public bool Axis;
	public bool American;
	public GUITexture butNext;
	
	public float namOfTank;//количество танков в миссии
	public float tankNow;//Актуальный танк берем из ini 1-количество
	public GameObject[] tank;//все актуальные танки, ис ini
	public GameObject control;//скрепт для управления этим управление
	public ControlAm enemy;//врагом является?
	public float tankno;//live tank
	public GameObject win;
	public bool muvedAI;
	public bool company;
	public float mission;
	
	public void Start() {
		tankNow = 1;//первый танкк
		// Campaign missions keep namOfTank and tankno as set in the inspector.
		if(company == false)
		{
		if(Axis == true){
		namOfTank = PlayerPrefs.GetFloat("axisF");
		tankno = namOfTank;
	}// if axis
	if(American == true)
	{
	namOfTank = PlayerPrefs.GetFloat("AmF"); 
	tankno = namOfTank;
	}// if ame
		}
	}// start
	public void Update() {
	 if(Axis == true)
	 {
		// tankno counts live tanks. At zero or below the win object shows, and a campaign mission
		// stores its number as missionnow.
		if(tankno <=0) 
		{
			win.SetActive(true);
			 
			if(company == true) PlayerPrefs.SetFloat("missionnow", mission);
		}
		
        // Taps count only while controlMach marks it as the Axis turn.
        if(control.GetComponent<controlMach>().Axis == true)
		{        
			       
		for(int i = 0; i < Input.touchCount; i++){//все касания по порядку
	            Touch touch = Input.GetTouch(i);//касание номер 1
                
                // Axis ignores taps while muvedAI is set. Every touch that begins on the button in
                // the same frame advances tankNow once.
                if(touch.phase == TouchPhase.Began && butNext.HitTest(touch.position)&&!muvedAI)
                    {tankNow +=1;
                    
                    
                    // After the last tank, the American side gets control, tankNow goes back to 1,
                    // and this side disables itself.
                    if(tankNow > namOfTank)
                    {
                     new WaitForSeconds(1);
                     control.GetComponent<controlMach>().American1 = true;//give a to control
                     control.GetComponent<controlMach>().NextAm();
                     
                        tankNow = 1; 
                        enemy.enabled = true;
                        enabled = false;
                    }}//if(touch.phase       
			                          
			    }// for i < Input.touchCount
			 }//if control axis
			 }//if axis	
			 
			 
			 
		if(American ==true)
	 {
		if( tankno <= 0)win.SetActive(true);
        // Taps count only while controlMach marks it as the American turn. Unlike Axis, this check
        // ignores muvedAI.
        if(control.GetComponent<controlMach>().American1 == true)
		{        
			       
		for(int i = 0; i < Input.touchCount; i++){//все касания по порядку
	            Touch touch = Input.GetTouch(i);//касание номер 1
                
                if(touch.phase == TouchPhase.Began && butNext.HitTest(touch.position))
                    {tankNow +=1;
                   
                    
                    // After the last tank, control passes back to the Axis side.
                    if(tankNow > namOfTank)
                    {
                    Debug.LogWarning("lol1");
                    
                     new WaitForSeconds(1);
                     control.GetComponent<controlMach>().Axis = true;//give a to control
                     control.GetComponent<controlMach>().NextAx();
                     
                        tankNow = 1; 
                        enemy.enabled = true;
                        enabled = false;
                    }}//if(touch.phase       
			                          
			    }// for i < Input.touchCount
			    
			    }// if control ame
			    
		}// if ame
		
	}	// Update
	
	/// <summary>
	/// This hand-over always goes to the American side, even when it is called on the American
	/// instance.
	/// </summary>
	public void Next()//переключает на следующий танкк
	{tankNow +=1;//следующий танкк
                    if(tankNow > namOfTank)
                    {
                     new WaitForSeconds(1);
                     control.GetComponent<controlMach>().American1 = true;//give a to control
                     control.GetComponent<controlMach>().NextAm();
                      tankNow = 1; 
                      enemy.enabled = true;
                      enabled = false;
                    }
                    }
}
