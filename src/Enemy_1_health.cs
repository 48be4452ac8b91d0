/*
 * Holds an enemy's hit points (100 at start) and chooses its death. Damage and ShootgunDMG lower
 * health, record in shootgun whether the last hit was a shotgun hit, and start an IA_Basica
 * reaction. Update checks every frame; at zero or below it calls Dead1 (15 gold) or Shotgundead
 * (20 gold) by that flag.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_1_health : MonoBehaviour
{	
	public int health = 100;
	public bool Muerto;
	public bool shootgun;	
	private Manage manage;

	public void Damage (int dmg){
		shootgun = false;
		health = health - dmg;
		Debug.Log(health);
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Basica>().ShootOne()); 
		#pragma warning restore 618
	}
	
	public void Dead1 (){
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Basica>().Dead());
		#pragma warning restore 618
		Manage.Oro = Manage.Oro+15;
	}
	public void Shotgundead (){
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Basica>().ShootGunDead());
		#pragma warning restore 618
		Manage.Oro = Manage.Oro+20;
	}
	
	public void ShootgunDMG (int dmg){
		shootgun = true;
		health = health - dmg;
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Basica>().ShootGun());
		#pragma warning restore 618
	}

	public void Update (){
		
		if(health <= 0 && shootgun == false){
			if(Muerto == false)Dead1();
			// Muerto is set after the first death call, so later frames with health still at or
			// below zero add no more gold or death coroutines.
			Muerto= true;
		}
		
		if(health <= 0 && shootgun == true){
			if(Muerto == false)Shotgundead();
			Muerto= true;
		}
						
		
	}
}
