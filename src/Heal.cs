/*
 * Tracks a tank's health in heal, which TankDamageZone.Coll lowers on penetrating hits. Off hides
 * the burning object of all four soldier damage zones.
 */
using UnityEngine;
[System.Serializable]

public class Heal : MonoBehaviour {
	public Collider truckL;
	public Collider truckR;
	public Collider turret;
	public Collider Hull;
	public Collider down;
	public float heal;
	public conrtol tankcontrol;
	public Material mathull;
	public Color matcolor;
	public bool oneShot;
	public GameObject expl;
	public GameObject fire;
	public GameObject solder1;
	public GameObject solder2;
	public GameObject solder3;
	public GameObject solder4;
	
	public void Start () 
	
	{

	
	}

	public void Update () 
	
	{
		// oneShot gates the death effects: clearing it makes the block run once, turning on the
		// explosion and fire, telling conrtol the tank is dead and retagging it "die".
		if((heal <= 0) && oneShot == true)
		{
			expl.SetActive(true);
			fire.SetActive(true);
			tankcontrol.heal = false;	
			oneShot = false;
			gameObject.tag = "die";
		}
	
	}
	public void Off()
	{
		solder1.GetComponent<TankDamageZone>().solder1hg.SetActive(false);
		solder2.GetComponent<TankDamageZone>().solder2hg.SetActive(false);
		solder3.GetComponent<TankDamageZone>().solder3hg.SetActive(false);
		solder4.GetComponent<TankDamageZone>().solder4hg.SetActive(false);
	}
}
