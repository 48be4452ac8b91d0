/*
 * Spawns a wave of enemies once: when an object tagged Player enters this trigger, the level field
 * picks a fixed set of prefabs, each is created at Instanpoint's position with no rotation, and
 * the trigger's GameObject is destroyed. Each branch tests a different level, so at most one wave
 * runs per entry. A level outside 1 to 10 matches no branch, so nothing spawns and the trigger
 * stays for later entries.
 */
using UnityEngine;

[System.Serializable]
public class Instantiate : MonoBehaviour
{
	/// <summary>
	/// Selects the wave in OnTriggerEnter; only values 1 to 10 spawn anything.
	/// </summary>
	public int level;
	
	/// <summary>
	/// All enemies of a wave appear at this one position.
	/// </summary>
	public Transform Instanpoint;

	public GameObject zombieN1;
	public GameObject zombieN2;
	public GameObject zombieN3;
	public GameObject zombieN4;
	
	public GameObject zombieM1;
	public GameObject zombieM2;
	public GameObject zombieM3;
	public GameObject zombieM4;
	public GameObject zombieM5;
	
	public GameObject zombieA1;
	public GameObject zombieA2;
	public GameObject zombieA3;
	public GameObject zombieA4;
	public GameObject zombieA5;
		
	public GameObject Tyrant;

	public void OnTriggerEnter (Collider other)
	{
		// Level 1: three enemies, zombieN1 to zombieN3.
		if(other.tag == "Player" && level == 1){
			Instantiate(zombieN1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN3, Instanpoint.position , Quaternion.identity);
			// Destroying the trigger object makes the wave fire only once.
			Destroy(this.gameObject);
		}
		// Level 2: four enemies, all four zombieN prefabs.
		if(other.tag == "Player" && level == 2){
			Instantiate(zombieN1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN3, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN4, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 3: four enemies, zombieN1 and zombieN2 plus zombieM1 and zombieM2.
		if(other.tag == "Player" && level == 3){
			Instantiate(zombieN1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN2, Instanpoint.position , Quaternion.identity);
			
			Instantiate(zombieM1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM2, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 4: one zombieN3 and zombieM1 to zombieM3, four in all.
		if(other.tag == "Player" && level == 4){
			
			Instantiate(zombieN3, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM3, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 5: four enemies, zombieM1 to zombieM4.
		if(other.tag == "Player" && level == 5){
			Instantiate(zombieM1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM3, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM4, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 6 is the largest wave: three zombieN (N3, N2, N4) and all five zombieM, eight in
		// all.
		if(other.tag == "Player" && level == 6){
			Instantiate(zombieN3, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieN4, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM3, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM4, Instanpoint.position , Quaternion.identity);	
			Instantiate(zombieM5, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 7: three zombieM (M2, M3, M5) and two zombieA (A2, A3), five in all.
		if(other.tag == "Player" && level == 7){
			Instantiate(zombieM2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM3, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieM5, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA3, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 8: zombieA1 to zombieA3.
		if(other.tag == "Player" && level == 8){
			Instantiate(zombieA1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA3, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 9: all five zombieA prefabs; zombieA4 and zombieA5 appear only in this wave.
		if(other.tag == "Player" && level == 9){
			Instantiate(zombieA1, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA2, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA3, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA4, Instanpoint.position , Quaternion.identity);
			Instantiate(zombieA5, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
		// Level 10 creates only the Tyrant prefab.
		if(other.tag == "Player" && level == 10){
			Instantiate(Tyrant, Instanpoint.position , Quaternion.identity);
			Destroy(this.gameObject);
		}
	}
}
