/*
 * Passes head hits on a middle enemy to Enemy_Medio_health on the root object and starts the
 * matching IA_Media coroutine; Zombie comes from transform.root in Start.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Medio_head : MonoBehaviour
{
	
	public GameObject Zombie;
	
	public void Start (){
		
		Zombie = transform.root.gameObject;
	}
	
	public void Damage (int dmgHead){
		
		
		// Health drops before shootgun is cleared, but both finish within this call, before the
		// health component's Update reads them.
		Zombie.GetComponent<Enemy_Medio_health>().health = Zombie.GetComponent<Enemy_Medio_health>().health - dmgHead;	
		Zombie.GetComponent<Enemy_Medio_health>().shootgun = false;
		StartCoroutine(Zombie.GetComponent<IA_Media>().ShootHead());
		
		Debug.Log(dmgHead);
	}
	public void ShootgunDMG (int dmgHead){
		Zombie.GetComponent<Enemy_Medio_health>().shootgun = true;
		Zombie.GetComponent<Enemy_Medio_health>().health = Zombie.GetComponent<Enemy_Medio_health>().health - dmgHead;		
		StartCoroutine(Zombie.GetComponent<IA_Media>().ShootGun());
		
		Debug.Log(dmgHead);
	}
}
