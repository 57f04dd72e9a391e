using UnityEngine;
[System.Serializable]

/// <summary>
/// Keeps whose turn it is. ControlAm sets the other side's flag just before it calls NextAm or NextAx.
/// </summary>
public class controlMach : MonoBehaviour {
	public bool Axis;//ход оси
	public bool American1;//ход американцев
	
	public void NextAm()//ось закончила ход
	{
		Axis = false;
	}
	
	public void NextAx()//американцы закончили ход
	{
		American1 = false;
	}
}
