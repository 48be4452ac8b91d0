/*
 * Runs a tougher enemy variant on the same pattern: Update chases the object tagged Player with a
 * NavMeshAgent, attacks within 1.3 units, and otherwise starts one of five looping walk clips at
 * random. Coroutines for hits, knockdown, attacks and death set the shared flags Caminando,
 * Getshoot, atacando, acostado and Muerto, which gate Update. ShootGun knocks the enemy down and
 * shrinks its CapsuleCollider until it stands again. Dead and ShootGunDead collapse the collider
 * and destroy the object after 5 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

[Serializable]
public class IA_Media : MonoBehaviour
{
    public GameObject Yo;
    public AnimationClip idle_1;
    public AnimationClip Walk_1;
    public AnimationClip Walk_2;
    public AnimationClip Walk_3;
    public AnimationClip Walk_4;
    public AnimationClip Walk_5;
    public AnimationClip Getting_Hypershot;
    public AnimationClip Stan_Up_front_back;
    public bool Caminando;
    public bool acostado;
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
	private int GirarEnemigo = 5;
	private NavMeshAgent agent;

	public void Start()
    {
        // Each walk clip starts at a random point within its length, for example 0 to 1.2 seconds
        // for a 1.2-second clip, so several enemies don't step in unison.
        GetComponent<Animation>()["Walk_1"].time = UnityEngine.Random.Range(0, GetComponent<Animation>()["Walk_1"].length);
        GetComponent<Animation>()["Walk_2"].time = UnityEngine.Random.Range(0, GetComponent<Animation>()["Walk_2"].length);
        GetComponent<Animation>()["Walk_3"].time = UnityEngine.Random.Range(0, GetComponent<Animation>()["Walk_3"].length);
        GetComponent<Animation>()["Walk_4"].time = UnityEngine.Random.Range(0, GetComponent<Animation>()["Walk_4"].length);
        GetComponent<Animation>()["Walk_5"].time = UnityEngine.Random.Range(0, GetComponent<Animation>()["Walk_5"].length);

        Caminando = false;
        GetComponent<Animation>()["Walk_1"].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["Walk_2"].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["Walk_3"].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["Walk_4"].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["Walk_5"].wrapMode = WrapMode.Loop;

        // The walk clips play at 1.4 times normal speed, alongside the agent speed of 0.9 that
        // Update sets for walking.
        GetComponent<Animation>()["Walk_1"].speed = 1.4f;
        GetComponent<Animation>()["Walk_2"].speed = 1.4f;
        GetComponent<Animation>()["Walk_3"].speed = 1.4f;
        GetComponent<Animation>()["Walk_4"].speed = 1.4f;
        GetComponent<Animation>()["Walk_5"].speed = 1.4f;

        myTransform = transform;
        GetComponent<Animation>().CrossFade("idle_1");

        agent = GetComponent<NavMeshAgent>();
        // Without an object tagged Player, target stays null and Update does nothing.
        if (GameObject.FindWithTag("Player"))
            target = GameObject.FindWithTag("Player").transform;
    }

    public IEnumerator ShootOne()
    {
        // For a light hit, Getshoot pauses the Update branches for 0.5 seconds at agent speed 0.1.
        // Clearing Caminando afterwards makes the next Update pick a new walk clip.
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
        // ShootHead waits for the full Headshot clip length instead of a fixed delay.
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

	public IEnumerator ShootGun() {
		// While Getshoot is set, Update neither attacks nor walks, but it still sets the agent
		// destination each frame.
		if (Muerto!=true)
		{
			StopCoroutine ("ShootGun");
			Caminando = true;
			Getshoot = true;
			acostado = true;
            GameObject.Find("SFX_Zombie2").GetComponent<SFX_Zombie_1>().Zdead1();
                GetComponent<Animation>().CrossFade("Getting_Hypershot");
                // While the enemy lies down, the capsule is cut to height 0.3 with its center at y
                // 0.3.
                GetComponent<CapsuleCollider>().height = 0.3f;
                float height = 0.3f;
                Vector3 cappos = GetComponent<CapsuleCollider>().center;
                cappos.y = height;
                GetComponent<CapsuleCollider>().center = cappos;
                agent.speed = 0;
                yield return new WaitForSeconds (GetComponent<Animation>()["Getting_Hypershot"].length);
				// If Muerto was set during the knockdown, the stand-up clip is not started, but
				// the wait for its length still happens.
				if(Muerto!= true){GetComponent<Animation>().CrossFade("Stan_Up_front_back");}
                yield return new WaitForSeconds (GetComponent<Animation>()["Stan_Up_front_back"].length);
				// Standing again restores height 1.17 and center y 0.75. Getshoot and Caminando
				// are cleared last, so Update resumes only after the collider is restored.
				GetComponent<CapsuleCollider>().height = 1.17f;
				height = 0.75f;
				cappos = GetComponent<CapsuleCollider>().center;
				cappos.y = height;
				GetComponent<CapsuleCollider>().center = cappos;
				acostado = false;
				Getshoot = false;
				Caminando = false;
			}
		}

    public IEnumerator ShootGunDead()
    {
        if (Muerto != true)
        {
            // Muerto is set first, so later calls to this coroutine and to the hit coroutines do
            // nothing. Zero height and radius shrink the collider while the object waits 5 seconds
            // to be destroyed.
            Muerto = true;
            GetComponent<CapsuleCollider>().height = 0;
            GetComponent<CapsuleCollider>().radius = 0;
            agent.speed = 0;
            yield return new WaitForSeconds(5);
            Destroy(gameObject);
        }

    }

    public IEnumerator Ataque()
    {
        // Update starts this coroutine every frame in range, and atacando allows one attack per
        // Attack_1 clip length, so a player who stays in range loses 9 health per clip.
        if (atacando != true)
        {
            GameObject.Find("SFX_Zombie2").GetComponent<SFX_Zombie_1>().Zattack1();
            atacando = true;
			Manage.VidaPlayer-= 9;
			// Manage.Sangrar is called once for each hit that lowers the player's health.
			Manage.Sangrar();
            GetComponent<Animation>().CrossFade("Attack_1");
			yield return new WaitForSeconds(GetComponent<Animation>()["Attack_1"].length);
			atacando=false;
		}
	}
	
	public IEnumerator Dead() {
		// Unlike ShootGunDead, Dead has no Muerto guard, so each call plays the sound and death
		// clip again and starts its own 5-second countdown.
		Muerto = true;
        GameObject.Find("SFX_Zombie2").GetComponent<SFX_Zombie_1>().Zattack1();
        GetComponent<CapsuleCollider>().height = 0;
        GetComponent<CapsuleCollider>().radius = 0;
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
				// A distance of exactly 1.3 units matches neither branch, so the enemy keeps its
				// previous state for that frame.
				if (distance < 1.3f && Muerto !=true && Getshoot !=true) {    //ataque
		agent.speed =0;
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		// With GirarEnemigo at 5, the blend is about 5/60 ≈ 0.083 per frame at 60 frames per
		// second, so this enemy turns faster than IA_BasicaCopy, which uses 2.
		myTransform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * GirarEnemigo);
		StartCoroutine (Ataque ());
		Caminando = false;}

				if (distance > 1.3f && Muerto !=true && Getshoot !=true) {                                            //caminar 
			if (Caminando != true) {
					// Integer Random.Range excludes 5, so indices 0 to 4 are drawn, matching the
					// five names Main stores. The actions array must have at least five entries.
					GetComponent<Animation>().CrossFade (actions [UnityEngine.Random.Range (0, 5)]); 
					Debug.Log ( actions [UnityEngine.Random.Range (0, 5)]);
					agent.speed = 0.9f;	}
			Caminando = true;
		}
	}
    }  //termina metodo update

	public void Main(){
			// Main fills actions with the walk clip names that Update picks from, writing into
			// five slots of the existing array.
			actions [0] = "Walk_1";
			actions [1] = "Walk_2";
			actions [2] = "Walk_3";
			actions [3] = "Walk_4";
			actions [4] = "Walk_5";
	}  //termina metodo Main
}
