/*
 * Drives a zombie-style enemy that chases the object tagged Player with a NavMeshAgent and plays
 * legacy Animation clips chosen from its state flags. Update steers toward the target and either
 * attacks within 1.3 units or starts a walk clip picked at random. The coroutines ShootOne,
 * ShootHead, Ataque and Dead set the shared flags Caminando, Getshoot, atacando and Muerto, and
 * those flags decide which Update branch runs.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

[Serializable]
public class IA_BasicaCopy : MonoBehaviour
{
    public GameObject Yo;
    public AnimationClip idle_1;
    public AnimationClip Walk_1;
    public AnimationClip Walk_2;
    public AnimationClip Walk_3;
    public bool Caminando;
    public string[] actions;
    public AnimationClip Attack_1;
    public AnimationClip Dead_1_Falling_front;
    public AnimationClip Headshot;
    public AnimationClip Getting_shot_1;
    private Manage manager;
	public bool atacando;
	public bool Getshoot;
	public bool Muerto;

	public Transform target;
	public Transform myTransform;
	private int GirarEnemigo = 2;
	private NavMeshAgent agent;


	public void Start()
    {
        // With Caminando false, the first Update that finds the target farther than 1.3 units
        // picks a walk clip and sets the agent speed.
        Caminando = false;
        // The walk clips loop so they keep playing, because Update crossfades to one only when a
        // new walk starts.
        GetComponent<Animation>()["Walk_1"].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["Walk_2"].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["Walk_3"].wrapMode = WrapMode.Loop;
        myTransform = transform;
        GetComponent<Animation>().CrossFade("idle_1");

        agent = GetComponent<NavMeshAgent>();
        // With no object tagged Player, target stays null and Update does nothing.
        if (GameObject.FindWithTag("Player"))
            target = GameObject.FindWithTag("Player").transform;
    }

    public IEnumerator ShootOne()
    {
        // Getshoot blocks both Update branches for 0.5 seconds. Clearing Caminando afterwards
        // makes the next Update choose a fresh walk clip and restore speed 0.5.
        if (Muerto != true)
        {
            Caminando = true;
            Getshoot = true;
            GetComponent<Animation>().CrossFade("Getting_shot_1");
            agent.speed = 0.1f;
            yield return new WaitForSeconds(0.5f);
            Getshoot = false;
            Caminando = false;
        }
    }

    public IEnumerator ShootHead()
    {
        if (Muerto != true)
        {
            Caminando = true;
			Getshoot = true;
            GetComponent<Animation>().CrossFade("Headshot");
			agent.speed = 0.1f;
            yield return new WaitForSeconds(GetComponent<Animation>()["Headshot"].length);
			Getshoot = false;
			Caminando = false;
		}
	}

    public IEnumerator Ataque()
    {
        // Update starts this coroutine every frame in range, and the atacando guard keeps runs
        // from stacking, so 9 health points are removed once per Attack_1 clip length.
        if (atacando != true)
        {
            GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zattack1();
			atacando = true;
            Manage.VidaPlayer -= 9;
            GetComponent<Animation>().CrossFade("Attack_1");
			yield return new WaitForSeconds(GetComponent<Animation>()["Attack_1"].length);
			atacando = false;
		}
	}
	
	public IEnumerator Dead() {
		// Muerto stops every Update branch and both shot reactions, and the object is destroyed 5
		// seconds later.
		Muerto = true;
        GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zattack1();
        GetComponent<Animation>().CrossFade("Dead_1_Falling_front");
		agent.speed =0;
        yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}

	public void Update ()
    {
	if (target)
	{
		agent.destination = (target.position);
		float distance = Vector3.Distance (target.position,transform.position);
		// A distance of exactly 1.3 units matches neither branch, so the enemy keeps its last
		// state.
		if (distance < 1.3f && Muerto != true && Getshoot != true) 
		{
			agent.speed =0;
			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			// At 60 frames per second the blend factor is about 2/60 ≈ 0.033, so the enemy turns
			// through about 3% of the remaining angle each frame.
			myTransform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * GirarEnemigo);
			StartCoroutine (Ataque ());
			Caminando = false;}
	
		if (distance > 1.3f && Muerto != true  && Getshoot != true) {                                            //caminar 
			if (Caminando != true) {
					// Random.Range with integers excludes the upper bound, so indices 0 to 2 are
					// drawn, matching the three names Main stores.
					GetComponent<Animation>().CrossFade (actions [UnityEngine.Random.Range (0, 3)]); 
					Debug.Log ( actions [UnityEngine.Random.Range (0, 3)]);
			agent.speed = 0.5f;}
			Caminando = true;
		}
	}
    }                                                                          //termina caminar
    
	public void Main()
    {
        actions[0] = "Walk_1";
        actions[1] = "Walk_2";
        actions[2] = "Walk_3";
    }  //termina metodo Main
} // IA_BasicaCopy
