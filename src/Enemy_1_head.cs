/*
 * Passes hits on an enemy's head part to Enemy_1_health on the root object, setting the shotgun
 * flag, subtracting the damage and starting an IA_Basica reaction coroutine. Zombie is assigned in
 * Start from transform.root, so this part must sit inside the enemy's hierarchy.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_1_head : MonoBehaviour
{

	public GameObject Zombie;
	
	public void Start (){
		
		Zombie = transform.root.gameObject;
	}
	
	public void Damage (int dmgHead){

		// Clearing shootgun sends a kill from this hit through Dead1 (15 gold), not Shotgundead.
		Zombie.GetComponent<Enemy_1_health>().shootgun = false;	
		Zombie.GetComponent<Enemy_1_health>().health = Zombie.GetComponent<Enemy_1_health>().health - dmgHead;
		
		StartCoroutine(Zombie.GetComponent<IA_Basica>().ShootHead());
		
		Debug.Log(dmgHead);
	}
	public void ShootgunDMG (int dmgHead){
		
		Zombie.GetComponent<Enemy_1_health>().shootgun = true;
		Zombie.GetComponent<Enemy_1_health>().health = Zombie.GetComponent<Enemy_1_health>().health - dmgHead;
		StartCoroutine(Zombie.GetComponent<IA_Basica>().ShootGun());
		
		Debug.Log(dmgHead);
	}
}
