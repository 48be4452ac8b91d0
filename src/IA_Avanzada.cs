/*
 * Drives a zombie enemy that chases the object tagged "Player" with a NavMeshAgent, attacks it at
 * close range and reacts to hits. Update steers the agent every frame. The hit, attack and death
 * coroutines change the flags Caminando, Getshoot, atacando and Muerto, and Update reads those
 * flags to decide what to do. While Getshoot or Muerto is set, Update stops changing the agent
 * speed and animation. So the speed that a hit or death coroutine sets stays in force until the
 * flags are cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class IA_Avanzada : MonoBehaviour
{
    /// <summary>
    /// The double is truncated, so the turn rate used in Update's Slerp is 12.
    /// </summary>
    public IA_Avanzada() => GirarEnemigo = (int) 12.3;

    public virtual void Start()
    {
        // Each instance starts its run loops at a random point in the clip.
        gameObject.GetComponent<Animation>()["Run_1"].time = UnityEngine.Random.Range(0, gameObject.GetComponent<Animation>()["Run_1"].length);
        gameObject.GetComponent<Animation>()["Run_2"].time = UnityEngine.Random.Range(0, gameObject.GetComponent<Animation>()["Run_2"].length);
        Caminando = false;
        gameObject.GetComponent<Animation>()["Run_1"].wrapMode = UnityEngine.WrapMode.Loop;
        gameObject.GetComponent<Animation>()["Run_2"].wrapMode = UnityEngine.WrapMode.Loop;
        gameObject.GetComponent<Animation>()["Run_1"].speed = 1.2f;
        gameObject.GetComponent<Animation>()["Run_2"].speed = 1.2f;
        myTransform = gameObject.transform;
        gameObject.GetComponent<Animation>().CrossFade("idle_1");
        agent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
        // If no Player-tagged object exists, target stays null and Update does nothing.
        if ((bool)UnityEngine.GameObject.FindWithTag("Player"))
            target = (UnityEngine.GameObject.FindWithTag("Player")).transform;
    }

    public virtual IEnumerator ShootOne()
    {
        if (!Muerto)
        {
            Caminando = true;
            Getshoot = true;
            gameObject.GetComponent<Animation>().CrossFade("Getting_shot_1");
            // The agent keeps this speed until Caminando returns to false. Update's far branch
            // then restores 1.6 and restarts a run clip.
            agent.speed = 0.1f;
            yield return new WaitForSeconds(0.5f);
            Getshoot = false;
            Caminando = false;
        }
    }

    public virtual IEnumerator ShootHead()
    {
        if (!Muerto)
        {
            Caminando = true;
            Getshoot = true;
            gameObject.GetComponent<Animation>().CrossFade("Headshot");
            agent.speed = 0.1f;
            yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Headshot"].length);
            Getshoot = false;
            Caminando = false;
        }
    }

    public virtual IEnumerator ShootGun()
    {
        if (!Muerto)
        {
            StopCoroutine("ShootGun");
            Caminando = true;
            Getshoot = true;
            // While lying down, the capsule shrinks to a height of 0.3 with its centre at y 0.3.
            // It is restored to 1.17 and 0.75 below.
            acostado = true;
            UnityEngine.GameObject.Find("SFX_Zombie3").GetComponent<SFX_Zombie_1>().Zdead1();
            gameObject.GetComponent<Animation>().CrossFade("Getting_Hypershot");
            gameObject.GetComponent<CapsuleCollider>().height = 0.3f;
            Vector3 centroAcostado = gameObject.GetComponent<CapsuleCollider>().center;
            centroAcostado.y = 0.3f;
            gameObject.GetComponent<CapsuleCollider>().center = centroAcostado;
            agent.speed = 0;
            yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Getting_Hypershot"].length);
            // If death happened during the fall, the stand-up clip is skipped. The wait for its
            // length below still runs, and the capsule is then restored.
            if (!Muerto)
                gameObject.GetComponent<Animation>().CrossFade("Stan_Up_front_back");
            yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Stan_Up_front_back"].length);
            gameObject.GetComponent<CapsuleCollider>().height = 1.17f;
            Vector3 centroDePie = gameObject.GetComponent<CapsuleCollider>().center;
            centroDePie.y = 0.75f;
            gameObject.GetComponent<CapsuleCollider>().center = centroDePie;
            acostado = false;
            Getshoot = false;
            Caminando = false;
        }
    }

    public virtual IEnumerator ShootGunDead()
    {
        if (!Muerto)
        {
            // Muerto is set before the wait, so a second call during the 5 seconds does nothing.
            Muerto = true;
            gameObject.GetComponent<CapsuleCollider>().height = 0;
            gameObject.GetComponent<CapsuleCollider>().radius = 0;
            agent.speed = 0;
            yield return new WaitForSeconds(5f);
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual IEnumerator Ataque()
    {
        // Update starts this coroutine every frame while in range, and atacando lets only one
        // attack run at a time. The player loses 14 life once per Attack_1 clip length.
        if (!atacando)
        {
            UnityEngine.GameObject.Find("SFX_Zombie3").GetComponent<SFX_Zombie_1>().Zattack1();
            atacando = true;
            Manage.VidaPlayer -= 14;
            Manage.Sangrar();
            gameObject.GetComponent<Animation>().CrossFade("Attack_1");
            yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Attack_1"].length);
            atacando = false;
        }
    }

    public virtual IEnumerator Dead()
    {
        // Unlike ShootGunDead, this has no Muerto guard. Each call replays the sound and animation
        // and schedules its own Destroy.
        Muerto = true;
        gameObject.GetComponent<CapsuleCollider>().height = 0;
        gameObject.GetComponent<CapsuleCollider>().radius = 0;
        UnityEngine.GameObject.Find("SFX_Zombie3").GetComponent<SFX_Zombie_1>().Zdead1();
        gameObject.GetComponent<Animation>().CrossFade("Dead_1_Falling_front");
        agent.speed = 0;
        yield return new WaitForSeconds(5f);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Update()
    {
        if ((bool)target)
        {
            agent.destination = target.position;
            float distance = UnityEngine.Vector3.Distance(target.position, gameObject.transform.position);
            // At exactly 1.3 neither branch runs, so the previous state holds.
            if (distance < 1.3f && !Muerto && !Getshoot)
            {
                agent.speed = 0;
                UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation(target.position - gameObject.transform.position);
                // Time.deltaTime times 12 is the Slerp fraction per frame. At 60 fps that is 0.2,
                // so the enemy turns a fifth of the remaining angle each frame.
                myTransform.rotation = UnityEngine.Quaternion.Slerp(gameObject.transform.rotation, rotation, UnityEngine.Time.deltaTime * GirarEnemigo);
                StartCoroutine(Ataque());
                Caminando = false;
            }
            if (distance > 1.3f && !Muerto && !Getshoot)
            {
                // The Caminando check makes the cross-fade and speed change happen once per switch
                // to chasing, not every frame.
                if (!Caminando)
                {
                    // Random.Range with int arguments excludes the upper bound, so this picks
                    // index 0 or 1.
                    gameObject.GetComponent<Animation>().CrossFade(actions[UnityEngine.Random.Range(0, 2)]);
                    agent.speed = 1.6f;
                }
                Caminando = true;
            }
        }
    }

    public virtual void Main()
    {
        // Fills the two run clip names that Update picks from.
        actions[0] = "Run_1";
        actions[1] = "Run_2";
    }

    public UnityEngine.GameObject Yo;

    public UnityEngine.AnimationClip idle_1;

    public UnityEngine.AnimationClip Walk_1;

    public UnityEngine.AnimationClip Walk_2;

    public UnityEngine.AnimationClip Walk_3;

    public UnityEngine.AnimationClip Walk_4;

    public UnityEngine.AnimationClip Walk_5;

    public UnityEngine.AnimationClip Getting_Hypershot;

    public UnityEngine.AnimationClip Stan_Up_front_back;

    /// <summary>
    /// True while the enemy is down from ShootGun, between the knockdown and the collider restore.
    /// </summary>
    public bool acostado;

    public bool Caminando;

    public string[] actions;

    public UnityEngine.AnimationClip Attack_1;

    public UnityEngine.AnimationClip Dead_1_Falling_front;

    public UnityEngine.AnimationClip Headshot;

    public UnityEngine.AnimationClip Getting_shot_1;

    private Manage manager;

    public bool atacando;

    /// <summary>
    /// Set during hit reactions. While true, Update neither attacks nor changes speed.
    /// </summary>
    public bool Getshoot;

    /// <summary>
    /// Once set, it is never cleared. It blocks the hit reactions and Update's attack and chase
    /// branches.
    /// </summary>
    public bool Muerto;

    public UnityEngine.Transform target;

    public UnityEngine.Transform myTransform;

    private int GirarEnemigo;

    private UnityEngine.AI.NavMeshAgent agent;
}
