/*
 * Moves a chasing enemy with a NavMeshAgent toward the object named Player. Start holds the agent
 * at speed 0 and finds The_Rake for animation; despierta waits 3 seconds, clears idle and sets
 * speed 3.5. Update turns toward the player and sets the destination each frame; within 2.5 units
 * it starts Ataque, which takes 2 from Manage.VidaPlayer, stops the agent and blocks repeats for
 * one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IA_Rake : MonoBehaviour
{		
	public bool Cojido;
	public GameObject playercam;
	public bool idle = false;
	public Transform target;
	public GameObject rakeanima;
	public bool atacando=false;
	/// <summary>
	/// Slerp rate for turning; at 60 frames per second each frame covers 2/60, about 3%, of the
	/// remaining angle.
	/// </summary>
	private int GirarEnemigo = 2;	
	public Transform myTransform;
	/// <summary>
	/// Static, so every instance shares it; Attack cycles it 0, 1, 2, then back to 0.
	/// </summary>
	public static  int conteo=0;
	
	private Manage manager;		
	private UnityEngine.AI.NavMeshAgent agent;
	
	
	public void  Start (){
		
		idle = true;
		
		rakeanima = GameObject.Find("The_Rake").gameObject; 
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();		
		agent.speed = 0;
		
		target = GameObject.Find("Player").transform;
		

		#pragma warning disable 618
		StartCoroutine(despierta());
		#pragma warning restore 618
	}
	
	public global::System.Collections.IEnumerator despierta ()
	{
		yield return new WaitForSeconds(3);
		idle = false;
		rakeanima.GetComponent<Rake_Ani>().Runani();
		agent.speed = 3.5f;
	}
	
	
	public void followme(){

		rakeanima.GetComponent<Rake_Ani>().Runani();
		agent.speed = 3.5f;
	}

	public global::System.Collections.IEnumerator Ataque ()
	{
		
		if(atacando == false){
			GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zattack1();
			atacando=true;
			Manage.VidaPlayer -= 2;	
			Manage.Sangrar();
			agent.speed = 0;
			rakeanima.GetComponent<Rake_Ani>().Attackani();
			yield return new WaitForSeconds(1);
			
			atacando=false;
		}	
	}
	
	public void Attack (){
		
		agent.speed = 0;
		rakeanima.GetComponent<Rake_Ani>().Attackani();	
		conteo++;
		if(conteo == 3)conteo=0;
	}
	
	public void Update (){
					
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
  		myTransform.rotation = Quaternion.Slerp(transform.rotation, rotation,  Time.deltaTime * GirarEnemigo);
	
		float distance = new float();
		
		if(target) distance = Vector3.Distance(target.position, transform.position);
					
		agent.destination = target.position;
		
		// Started every frame in range, but atacando makes extra runs do nothing until the one
		// second passes.
		if(distance < 2.5)StartCoroutine(Ataque());
		
		// At exactly 2.5 units neither branch runs. While idle is true during the first 3 seconds,
		// the enemy does not start chasing.
		if(distance > 2.5 && idle == false)followme();
	}
}
