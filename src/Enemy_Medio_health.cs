/*
 * Holds a middle enemy's hit points, starting at 150. Hits lower health, set shootgun by hit type
 * and start an IA_Media reaction; Update, once health is zero or below, pays 32 gold through Dead1
 * or 25 through Shotgundead, guarded by Muerto.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Medio_health : MonoBehaviour
{	
	public int health = 150;
	public bool Muerto;
	public bool shootgun;	
	private Manage manage;

	public void Damage (int dmg){
		shootgun = false;
		health = health - dmg;
		Debug.Log(health);
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Media>().ShootOne());
		#pragma warning restore 618
	}
	
	public void Shotgundead (){
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Media>().ShootGunDead());
		#pragma warning restore 618
		Manage.Oro = Manage.Oro+25;
	}
	
	public void ShootgunDMG (int dmg){
		shootgun = true;
		health = health - dmg;
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Media>().ShootGun());
		#pragma warning restore 618
	}
	
	public void Dead1 (){
		// Here gold is added before the death coroutine starts; the order does not change the
		// amount, since both steps run in the same call.
		Manage.Oro = Manage.Oro+32;
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Media>().Dead());
		#pragma warning restore 618
	}

	public void Update (){
		if(health <= 0 && shootgun == false){
			if(Muerto == false)Dead1();
			Muerto= true;
		}
		
		if(health <= 0 && shootgun == true){
			if(Muerto == false)Shotgundead();
			Muerto= true;
		}
	}
}
