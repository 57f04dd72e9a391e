using UnityEngine;
[System.Serializable]

/// <summary>
/// A tank, filled in by Amspawn or in the scene. Heal clears heal when the tank is destroyed, and the
/// tank then leaves its side's live count, once.
/// </summary>
public class conrtol : MonoBehaviour {
	public float id;//номер слота
	public ControlAm comand;//своя сторона
	public Transform muveTank;
	public GameObject cam;
	public bool truckdel;//гусеница сбита
	public bool solder1 = true;
	public bool solder2 = true;
	public bool solder3 = true;
	public bool solder4 = true;
	public bool heal = true;//танк жив
	private bool counted;
	
	public void Update() {
		if(heal == false && counted == false)
		{
			comand.tankno -= 1;
			counted = true;
		}
	}
}
