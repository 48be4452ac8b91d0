using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class IA_Basica : UnityEngine.MonoBehaviour
{
	public IA_Basica()
	{
		System.Single a;
		a = 5.3F;
		// Casting 5.3F to int truncates toward zero, so the turn speed is 5, not 5.3.
		GirarEnemigo = ((int)(a));
	}

	public UnityEngine.GameObject Yo; //Referencia al objeto actual
	public UnityEngine.AnimationClip idle_1; //Animacion idle
	public UnityEngine.AnimationClip Walk_1; //Animacion caminar 1
	public UnityEngine.AnimationClip Walk_2; //Animacion caminar 2
	public UnityEngine.AnimationClip Walk_3; //Animacion caminar 3
	public UnityEngine.AnimationClip Walk_4; //Animacion caminar 4
	public UnityEngine.AnimationClip Walk_5; //Animacion caminar 5
	public UnityEngine.AnimationClip Getting_Hypershot;//Animacion al recibir un HS
	public bool Caminando; //Confirmacion de si el objeto(zombie) esta caminando o por el contrario esta estatico
	public string[] actions; //Arreglo de animaciones para el zombie
	public UnityEngine.AnimationClip Attack_1; //Animacion de ataque 1
	public UnityEngine.AnimationClip Dead_1_Falling_front; //Animacion de muerte 1
	public UnityEngine.AnimationClip Headshot; //Animacion de HeadShot que es un disparo a la cabeza
	public UnityEngine.AnimationClip Getting_shot_1; //Animacion de 1 disparo
	private Manage manager;
	public bool atacando; //Si el zombie esta atacando = True, pero si no lo esta es false
	public bool Getshoot; //Variable de interruptor = true o false
	public bool Muerto; //Si el zombie esta bien false, pero si muere true
	public UnityEngine.Transform target; //Variable de posicion y es la posicion del player no del objeto "Yo"
	public UnityEngine.Transform myTransform; //Posicion personal
	
	private int GirarEnemigo; //Velocidad de giro hacia el player
	private UnityEngine.AI.NavMeshAgent agent;

	public virtual void Start()
	{
		// A random start time for each walk clip keeps several zombies from walking in step; every
		// clip named here must exist on the Animation component.
		GetComponent<UnityEngine.Animation>()["Walk_1"].time = UnityEngine.Random.Range(((float)(0)), GetComponent<UnityEngine.Animation>()["Walk_1"].length);
		GetComponent<UnityEngine.Animation>()["Walk_2"].time = UnityEngine.Random.Range(((float)(0)), GetComponent<UnityEngine.Animation>()["Walk_2"].length);
		GetComponent<UnityEngine.Animation>()["Walk_3"].time = UnityEngine.Random.Range(((float)(0)), GetComponent<UnityEngine.Animation>()["Walk_3"].length);
		GetComponent<UnityEngine.Animation>()["Walk_4"].time = UnityEngine.Random.Range(((float)(0)), GetComponent<UnityEngine.Animation>()["Walk_4"].length);
		GetComponent<UnityEngine.Animation>()["Walk_5"].time = UnityEngine.Random.Range(((float)(0)), GetComponent<UnityEngine.Animation>()["Walk_5"].length);
		Caminando = false;
		// Only Walk_1 to Walk_3 are set to loop here; Walk_4 and Walk_5 keep whatever wrap mode
		// the clip has.
		GetComponent<UnityEngine.Animation>()["Walk_1"].wrapMode = UnityEngine.WrapMode.Loop;
		GetComponent<UnityEngine.Animation>()["Walk_2"].wrapMode = UnityEngine.WrapMode.Loop;
		GetComponent<UnityEngine.Animation>()["Walk_3"].wrapMode = UnityEngine.WrapMode.Loop;
		myTransform = transform;
		GetComponent<UnityEngine.Animation>().CrossFade("idle_1");
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		// Without a tagged player, target stays null and Update does nothing, so the zombie just
		// idles.
		if (UnityEngine.GameObject.FindWithTag("Player"))
		{
			target = UnityEngine.GameObject.FindWithTag("Player").transform;
		}
	}
	
	public virtual System.Collections.IEnumerator ShootOne()
	{
		if (!Muerto)
		{
			// Setting Caminando here makes Update skip picking a new walk clip while the hit
			// plays; clearing it afterwards forces a fresh walk clip.
			Caminando = true;
			Getshoot = true;
			GetComponent<UnityEngine.Animation>().CrossFade("Getting_shot_1");
			// Speed 0 only holds until Update sets 0.5 again, which happens once Getshoot and
			// Caminando are cleared after the wait.
			agent.speed = ((float)(0));
			yield return new UnityEngine.WaitForSeconds(((float)(0.5)));
			Getshoot = false;
			Caminando = false;
		}
	}
	
	public virtual System.Collections.IEnumerator ShootHead()
	{
		if (!Muerto)
		{
			Caminando = true;
			Getshoot = true;
			UnityEngine.Debug.Log("Head");
			GetComponent<UnityEngine.Animation>().CrossFade("Headshot");
			agent.speed = 0.1f; //Al recibir un headshot el zombie camina a una velocidad de 0.1f
			yield return new UnityEngine.WaitForSeconds(GetComponent<UnityEngine.Animation>()["Headshot"].length);
			Getshoot = false;
			Caminando = false;
		}
	}
	
	public virtual System.Collections.IEnumerator ShootGun()
	{
		if (!Muerto)
		{
			Caminando = true;
			Getshoot = true;
			UnityEngine.GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zdead1();
			GetComponent<UnityEngine.Animation>().CrossFade("Getting_Hypershot");
			agent.speed = ((float)(0));
			yield return new UnityEngine.WaitForSeconds(GetComponent<UnityEngine.Animation>()["Getting_Hypershot"].length);
			Getshoot = false;
			Caminando = false;
		}
	}
	
	public virtual System.Collections.IEnumerator ShootGunDead()
	{
		if (!Muerto)
		{
			// Muerto is set before the wait, so later hits and a second death call are ignored
			// during the 5 seconds.
			Muerto = true;
			GetComponent<UnityEngine.CapsuleCollider>().height = 0;
			GetComponent<UnityEngine.CapsuleCollider>().radius = 0;
			agent.speed = ((float)(0));
			yield return new UnityEngine.WaitForSeconds(((float)(5)));
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual System.Collections.IEnumerator Ataque()
	{
		if (!atacando)
		{
			UnityEngine.GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zattack1();
			// The flag keeps the attack from restarting every frame; damage is applied once per
			// Attack_1 clip length, 7 health each time.
			atacando = true;
			Manage.VidaPlayer -= 7;
			Manage.Sangrar();
			GetComponent<UnityEngine.Animation>().CrossFade("Attack_1");
			yield return new UnityEngine.WaitForSeconds(GetComponent<UnityEngine.Animation>()["Attack_1"].length);
			atacando = false;
		}
	}
	
	/// <summary>
	/// Unlike ShootGunDead, this has no Muerto guard, so calling it twice starts two timers; the
	/// second Destroy finds the object already gone.
	/// </summary>
	public virtual System.Collections.IEnumerator Dead()
	{
		Muerto = true;
		UnityEngine.GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zdead1();
		GetComponent<UnityEngine.CapsuleCollider>().height = 0;
		GetComponent<UnityEngine.CapsuleCollider>().radius = 0;
		GetComponent<UnityEngine.Animation>().CrossFade("Dead_1_Falling_front");
		agent.speed = ((float)(0));
		yield return new UnityEngine.WaitForSeconds(((float)(5)));
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Update()
	{
		//Detectar el PLAYER para que empiece a andar y atacar
		if (target)
		{
			// The destination is refreshed every frame even when dead or staggered; only speed
			// decides whether the agent moves.
			agent.destination = target.position;
			float a; //Variable (a) es la distancia al player
			a = UnityEngine.Vector3.Distance(target.position, transform.position);
			
			// At exactly 1.3 neither branch runs, so the zombie keeps its current state.
			if (!((a >= 1.3f)) && !Muerto && !Getshoot) //Si (a) es menor que 1.3f el zombie ataca
			{
				agent.speed = ((float)(0));
				UnityEngine.Quaternion targetRotation; //Rotar
				targetRotation = UnityEngine.Quaternion.LookRotation(target.position - transform.position);
				// Slerp with deltaTime * 5 eases the facing toward the player at a rate
				// independent of frame rate.
				myTransform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, UnityEngine.Time.deltaTime * GirarEnemigo);
				StartCoroutine(Ataque());
				Caminando = false;
			} 
			
			if (!((a <= 1.3f)) && !Muerto && !Getshoot)//Si (a) es mayor que 1.3f el zombie camina
			{
				if (!Caminando)
				{
					// Random.Range(0, 5) with int arguments excludes 5, giving indices 0 to 4;
					// actions must hold at least five names. The logged name is a separate draw
					// and may differ from the clip played.
					GetComponent<UnityEngine.Animation>().CrossFade(((string)(actions[UnityEngine.Random.Range(0, 5)])));
					UnityEngine.Debug.Log(actions[UnityEngine.Random.Range(0, 5)]);
					agent.speed = ((float)(0.5));
				}
				Caminando = true;
			}
		}
	}

	/// <summary>
	/// Main is not a Unity callback, so actions must be filled in the Inspector or by something
	/// calling this; it also requires the array to be allocated with at least five slots.
	/// </summary>
	public virtual void Main()
	{
		actions[0] = "Walk_1";
		actions[1] = "Walk_2";
		actions[2] = "Walk_3";
		actions[3] = "Walk_4";
		actions[4] = "Walk_5";
	}
}
