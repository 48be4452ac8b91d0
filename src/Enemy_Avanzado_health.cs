/*
 * Holds an advanced enemy's hit points, starting at 200, and chooses its death. Each hit lowers
 * health, sets shootgun by hit type and starts an IA_Avanzada reaction. Update pays 40 gold
 * through Dead1 or 30 through Shotgundead once health reaches zero or below.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Avanzado_health : MonoBehaviour
{	
	public int health = 200;
	public bool Muerto;
	public bool shootgun;	
	private Manage manage;

	public void Damage (int dmg){
		shootgun = false;
		health = health - dmg;
		Debug.Log(health);
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Avanzada>().ShootOne());
		#pragma warning restore 618
	}
	
	public void Shotgundead (){
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Avanzada>().ShootGunDead());
		#pragma warning restore 618
		Manage.Oro = Manage.Oro+30;
	}
	
	public void ShootgunDMG (int dmg){
		shootgun = true;
		health = health - dmg;
		
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Avanzada>().ShootGun());
		#pragma warning restore 618
	}
	
	public void Dead1 (){
		#pragma warning disable 618
		StartCoroutine(GetComponent<IA_Avanzada>().Dead());
		#pragma warning restore 618
		Manage.Oro = Manage.Oro+40;
	}

	public void Update (){
		
		if(health <= 0 && shootgun == false){
			if(Muerto == false)Dead1();
			Muerto= true;
		}
		
		// Only the check matching shootgun can pass; Muerto stops either death call from running
		// on later frames.
		if(health <= 0 && shootgun == true){
			if(Muerto == false)Shotgundead();
			Muerto= true;
		}
	}
}
