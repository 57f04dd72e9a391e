/*
 * Spawns this slot's tank in a non-campaign mission. On Start it reads the saved prefab index for
 * its slot and side from PlayerPrefs and waits 0.1 s. If the team's tank count covers the slot, it
 * instantiates that prefab under this spawner, rescales it, and wires its conrtol component to the
 * slot number, the team, this transform and the camera.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class Amspawn : MonoBehaviour {
	public ControlAm main;	
	
	public float slotNumber;
	
	
	public GameObject[] Tank;
	public float tankIndex;
	public GameObject spawnCamera;
	
	public bool company;
	
	public IEnumerator Start()
	{
		
		if(	company == false)//если эта миссия не компания
		{
		if(main.Axis == true)
			{
			// Slots 1 to 4 read keys ending 0 to 3, and any other slotNumber keeps the inspector's
			// tankIndex.
			if(slotNumber == 1) tankIndex = PlayerPrefs.GetFloat("slotAx0");
			if(slotNumber == 2) tankIndex = PlayerPrefs.GetFloat("slotAx1");
			if(slotNumber == 3) tankIndex = PlayerPrefs.GetFloat("slotAx2");
			if(slotNumber == 4) tankIndex = PlayerPrefs.GetFloat("slotAx3");
			}
			if(main.American == true)
			{
			if(slotNumber == 1) tankIndex = PlayerPrefs.GetFloat("slotAl0");
			if(slotNumber == 2) tankIndex = PlayerPrefs.GetFloat("slotAl1");
			if(slotNumber == 3) tankIndex = PlayerPrefs.GetFloat("slotAl2");
			if(slotNumber == 4) tankIndex = PlayerPrefs.GetFloat("slotAl3");
			}
			// The delay lets ControlAm.Start load namOfTank from PlayerPrefs before the check
			// below.
			yield return new WaitForSeconds(0.1f);
		// With namOfTank 3, slots 1 to 3 spawn and slot 4 does not.
		if(main.namOfTank >= slotNumber)
		{
			
		// tankIndex is truncated to int and must fall inside the Tank array.
		GameObject TankSpawn= Instantiate(Tank[(int)tankIndex],transform.position,transform.rotation) as GameObject;
		TankSpawn.transform.parent = transform;
			Vector3 scale = TankSpawn.transform.localScale;
			scale.x = 0.03452959f;
			TankSpawn.transform.localScale = scale;
			scale = TankSpawn.transform.localScale;
			scale.y = 0.03452956f;
			TankSpawn.transform.localScale = scale;
			scale = TankSpawn.transform.localScale;
			scale.z = 0.03452956f;
			TankSpawn.transform.localScale = scale;
		TankSpawn.GetComponent<conrtol>().id = slotNumber;
		TankSpawn.GetComponent<conrtol>().comand = main;
		TankSpawn.GetComponent<conrtol>().muveTank = transform;
		TankSpawn.GetComponent<conrtol>().cam = spawnCamera;
		 
			}}
	}
	public void Update() {}
}
