/*
 * Controls a zombie that chases the object tagged "Player" on a NavMesh, walks or runs in timed
 * phases, and attacks within 1.5 units. Update starts FaseUno whenever Descanzo is false, giving
 * ten seconds of walking (fase1) and then ten of running (fase2). Toxic_health starts ShootOne to
 * stall the agent briefly on a hit and Dead on death. Ataque takes 15 from Manage.VidaPlayer and
 * calls Manage.Sangrar.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
[Serializable]
public class IA_Toxic : MonoBehaviour
{
    public GameObject Yo;
    public AnimationClip Toxic_Idle;
    public AnimationClip Toxic_Walk;
    public AnimationClip Toxic_Run;
    public AnimationClip Toxic_Attack;
    public AnimationClip Toxic_Dead;
    public AnimationClip GetshootToxic;
    public AudioClip Audead;
    public AudioClip AuAttack;
    public bool Descanzo;
    public bool Getshoot;
    public bool Caminando;
    public bool fase2;
    public bool fase1;
    private Manage manager;
    public bool atacando;
    public bool Muerto;
    public Transform target;
    public Transform myTransform;
    private int GirarEnemigo;
    private NavMeshAgent agent;

    public IA_Toxic()
    {
        // The int cast truncates 41.3 to 41, which later scales the per-frame Slerp factor when
        // the zombie turns toward the target.
        float velocidadGiro = 41.3f;
        GirarEnemigo = (int)velocidadGiro;
    }

    public virtual IEnumerator FaseUno()
    {
        // Descanzo is set before the first yield, so Update starts no second copy while one runs;
        // it clears after 20 seconds, and the next Update starts a new cycle.
        Descanzo = true;
        fase1 = true;
        fase2 = false;
        yield return new WaitForSeconds((float)10);
        fase2 = true;
        fase1 = false;
        yield return new WaitForSeconds((float)10);
        Descanzo = false;
    }

    public virtual void Start()
    {
        Caminando = false;
        GetComponent<Animation>()["Toxic_Run"].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["Toxic_Attack"].wrapMode = WrapMode.Once;
        GetComponent<Animation>()["Toxic_Dead"].wrapMode = WrapMode.Once;
        // Each instance starts its run and walk clips at a random time within the clip length.
        GetComponent<Animation>()["Toxic_Run"].time = UnityEngine.Random.Range((float)0, GetComponent<Animation>()["Toxic_Run"].length);
        GetComponent<Animation>()["Toxic_Walk"].time = UnityEngine.Random.Range((float)0, GetComponent<Animation>()["Toxic_Walk"].length);
        GetComponent<Animation>()["Toxic_Run"].speed = (float)1.7f;
        // Movement and rotation use the root object's transform and its NavMeshAgent, not this
        // object's own.
        myTransform = transform.root.gameObject.transform;
        GetComponent<Animation>().CrossFade("Toxic_Idle");
        agent = transform.root.gameObject.GetComponent<NavMeshAgent>();
        if ((bool)GameObject.FindWithTag("Player"))
            target = GameObject.FindWithTag("Player").transform;
    }

    public virtual IEnumerator ShootOne()
    {
        if (!Muerto)
        {
            Caminando = true;
            Getshoot = true;
            GetComponent<Animation>().Play("GetshootToxic");
            // The agent moves at 0.1 for 0.3 seconds, and the next Update with Getshoot false
            // restores the walk or run speed.
            agent.speed = (float)0.1f;
            yield return new WaitForSeconds((float)0.3f);
            Getshoot = false;
            Caminando = false;
        }
    }

    public virtual IEnumerator Ataque()
    {
        // Update starts this every frame while the player is in range, but atacando stays true for
        // the attack clip's length, so damage lands once per clip.
        if (!atacando)
        {
            GetComponent<AudioSource>().clip = AuAttack;
            GetComponent<AudioSource>().Play();
            atacando = true;
            Manage.VidaPlayer = Manage.VidaPlayer - 15;
            Manage.Sangrar();
            GetComponent<Animation>().CrossFade("Toxic_Attack");
            yield return new WaitForSeconds(GetComponent<Animation>()["Toxic_Attack"].length);
            atacando = false;
        }
    }

    public virtual IEnumerator Dead()
    {
        // The capsule collider is collapsed to zero size, and the object is destroyed five seconds
        // later.
        GetComponent<CapsuleCollider>().height = (float)0;
        GetComponent<CapsuleCollider>().radius = (float)0;
        Muerto = true;
        GetComponent<AudioSource>().clip = Audead;
        GetComponent<AudioSource>().Play();
        GetComponent<Animation>().CrossFade("Toxic_Dead");
        agent.speed = (float)0;
        yield return new WaitForSeconds((float)5f);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Update()
    {
        if (!Descanzo)
            StartCoroutine(FaseUno());
        if ((bool)target)
        {
            agent.destination = target.position;
            float distance = Vector3.Distance(target.position, myTransform.position);
            // Within 1.5 units the agent stops and turns toward the player. At exactly 1.5 units
            // neither this branch nor the walk/run branches apply.
            if (!(distance >= (float)1.5f) && !Muerto)
            {
                agent.speed = (float)0;
                Quaternion rotacion = Quaternion.LookRotation(target.position - transform.position);
                myTransform.rotation = Quaternion.Slerp(transform.rotation, rotacion, Time.deltaTime * GirarEnemigo);
                StartCoroutine(Ataque());
                Caminando = false;
            }

            // Getshoot blocks these branches during the hit stagger, so ShootOne's reduced speed
            // holds.
            if (fase1 && !Getshoot)
            {
                if (!(distance <= (float)1.5f) && !Muerto)
                {
                    GetComponent<Animation>().CrossFade("Toxic_Walk");
                    agent.speed = 0.8f;
                    Caminando = true;
                }
            }
            else{
                if (fase2 && !Getshoot)
                {
                    if (!(distance <= (float)1.5f) && !Muerto)
                    {
                        GetComponent<Animation>().CrossFade("Toxic_Run");
                        agent.speed = (float)3.4f;
                        Caminando = true;
                    }
                }
            }
        }
    }
}
