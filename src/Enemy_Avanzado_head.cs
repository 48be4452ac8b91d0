/*
 * Forwards head hits on an advanced enemy to Enemy_Avanzado_health on the root object and starts
 * the matching IA_Avanzada coroutine. Zombie is found in Start from transform.root.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Avanzado_head : MonoBehaviour
{
	
	public GameObject Zombie;
	
	public void Start (){
		
		Zombie = transform.root.gameObject;
	}
	
	public void Damage (int dmgHead){
		
		
		// A kill from a head hit pays the normal death reward (40 gold), not the shotgun one.
		Zombie.GetComponent<Enemy_Avanzado_health>().shootgun = false;
		Zombie.GetComponent<Enemy_Avanzado_health>().health = Zombie.GetComponent<Enemy_Avanzado_health>().health - dmgHead;
		StartCoroutine(Zombie.GetComponent<IA_Avanzada>().ShootHead());
		
		Debug.Log(dmgHead);
	}
	public void ShootgunDMG (int dmgHead){
		
		// Setting shootgun means a kill from this hit pays the shotgun reward of 30 gold through
		// Shotgundead.
		Zombie.GetComponent<Enemy_Avanzado_health>().shootgun = true;
		Zombie.GetComponent<Enemy_Avanzado_health>().health = Zombie.GetComponent<Enemy_Avanzado_health>().health - dmgHead;	
		StartCoroutine(Zombie.GetComponent<IA_Avanzada>().ShootGun());
		
		Debug.Log(dmgHead);
	}
}
