/*
 * Each frame, turns the object to face the direction of the Joystick on rightJoystick, taking its
 * position x as world x and its y as world z.
 */
using UnityEngine;

[System.Serializable]
public class Game2_Player2 : MonoBehaviour
{
    public float moveSpeed;
    public GameObject rightJoystick; 
    public Vector3 lookDir;
    
    //Впервый кадр
    public void Start()
    {
    }

    //Покадрово
    public void Update() {
     MoveUpdate();
    }

    //Движения
    public void MoveUpdate()
    {
        var x = rightJoystick.GetComponent<Joystick>().position.x; 
        var z = rightJoystick.GetComponent<Joystick>().position.y; 
        // A centred stick leaves the last facing unchanged.
        if(x != 0 || z != 0){
            var lookDir = new Vector3(x,0,z);
            transform.rotation = Quaternion.LookRotation(lookDir);
        }
  }

    public void SetupJoysticks()
    {
    }
}
