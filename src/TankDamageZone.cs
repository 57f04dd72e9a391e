using UnityEngine;
using System.Collections;
/// <summary>
/// Hit zone on a tank part or a crew member. Coll either applies armour damage to Heal or kills the
/// flagged crew member.
/// </summary>
[System.Serializable]


public class TankDamageZone : MonoBehaviour {
	
	public Collider collider;
	public float armored;
	public bool truck;
	public bool Turret;
	public Heal heal;
	public conrtol tank;
	public float damage;
	public float calibre;
	public bool soldier;
    public bool solder1h;//скрепт который стоит на коллайдере солда
public bool solder2h;
public bool solder3h;
public bool solder4h;
public GameObject solder1hg;//его актоивируетьс об хит - активируется смерть
public GameObject solder2hg;
public GameObject solder3hg;
public GameObject solder4hg;
public bool detonat;

	
	public void Start () {
		
	}
	
	public void Coll(){
		
	if(soldier == false)
		{
			// Detonating zones show the effect in solder1hg and hide it again three seconds later.
			if(detonat == true)
			{
				solder1hg.SetActive(true);//детонат для горящих танков. танк взрывается при попадании в него!
				StartCoroutine_Auto(Die());
			}
			// Damage is negative when calibre exceeds armour. With armour 30 and calibre 50 it is
			// -20, and that is added to heal. Zero or more leaves heal unchanged. Tracks never
			// lower heal; they only set truckdel.
			damage = armored - calibre;
			if(truck == true) tank.truckdel = true;
				if((truck !=true) && ((damage >= 0) == false)) heal.heal = heal.heal + damage;
		}// if not soldier
	
		if(soldier == true)
		{
			// Each flag clears its own crew slot on the tank and shows that soldier's burning
			// object.
			if(solder1h == true)
				{
				tank.solder1 = false;//скрепт на экипаже обнуляет переменную смерти солдата
				solder1hg.SetActive(true);//горящий солдат
				StartCoroutine_Auto(Die());
				}
			if(solder2h == true)
				{
				tank.solder2 = false;
				solder2hg.SetActive(true);
				StartCoroutine_Auto(Die());
				}
			if(solder3h == true)
				{
				tank.solder3 = false;
				solder3hg.SetActive(true);
				StartCoroutine_Auto(Die());
				}
			if(solder4h == true)
				{
				tank.solder4 = false;
				solder4hg.SetActive(true);
				StartCoroutine_Auto(Die());
				}
		}
		
		
		
	}// function Coll()
	public System.Collections.IEnumerator Die()
	{
		 
		
		Debug.LogWarning("111111");
		yield return new WaitForSeconds(3);
		// A detonating zone stays active and only hides its effect; any other zone deactivates
		// itself.
		if(detonat == true) solder1hg.SetActive(false);
		else gameObject.SetActive(false);
	}
}
