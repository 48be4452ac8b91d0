/*
 * Sets playback speeds on the Animation component's three named clips and offers CrossFade
 * switches that IA_Rake calls for running and attacking.
 */
using UnityEngine;

[System.Serializable]
public class Rake_Ani : MonoBehaviour
{
	private AnimationClip Rake_Idle;
	
	private AnimationClip Rake_Attack;
	
	private AnimationClip Rake_Run;	
	
	
	public void  Start (){
		
		GetComponent<Animation>()["Rake_Idle"].speed = 2;
		
		// The attack clip plays at 8.2 times normal speed, well above run (2.9) and idle (2).
		GetComponent<Animation>()["Rake_Attack"].speed = 8.2f;
		
		GetComponent<Animation>()["Rake_Run"].speed = 2.9f;
		
	
	}
	
	public void Runani (){
		
		
		GetComponent<Animation>().CrossFade("Rake_Run");
				
	}
	public void Idleani (){
		
		GetComponent<Animation>().CrossFade("Rake_Idle");		
	}
	
	public void Attackani (){
		
		GetComponent<Animation>().CrossFade("Rake_Attack");
	}
}
