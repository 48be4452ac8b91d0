/// <summary>
/// Drives a touch-controlled pistol. Update checks each touch against on-screen GUITexture buttons
/// laid out in Start, then fires, reloads, stops firing or animates walking. FireOneShot spends one
/// loaded round, raycasts from Pivote and sends Damage to what it hits, and LateUpdate shows the
/// muzzle flash only on that shot's frame. ReloadGun moves rounds from the shared Manage.Balas_Gun
/// reserve into Clips. Update copies that reserve into Bullets each frame. The flags delayBull,
/// recargando and disparando are set and cleared by coroutines, and they decide which touches take
/// effect.
/// </summary>
[System.Serializable]
public class PistolaCopy : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform muzzleTransform;
	
	private UnityEngine.GameObject bullet;
	
	private UnityEngine.GameObject instantiatedBullet;
	
	private UnityEngine.Quaternion bulletRotation = new UnityEngine.Quaternion(0.7f,0,0,0.7f);
	
	private Manage manager;
	
	public UnityEngine.AnimationClip walk;
	
	public UnityEngine.AnimationClip Shoot;
	
	public UnityEngine.AnimationClip Reload;
	
	public UnityEngine.Rect touchZone;
	
	public UnityEngine.GUITexture Fire;
	
	public UnityEngine.GUITexture ReloadButt;
	
	public bool caminando;
	
	public UnityEngine.GUITexture Joy;
	
	public bool disparando;
	
	public UnityEngine.GUITexture Endphase;
	
	public UnityEngine.GUITexture EndPhaseR;
	
	public int Bullets;
	
	public int Clips;
	
	public int ClipsLeft;
	
	/// <summary>
	/// Full magazine size: a reload tops Clips up to 17, so ClipsLeft is the shortfall from this
	/// value.
	/// </summary>
	private int ClipsMaximos = 17;
	
	public bool recargando;
	
	public bool reloadsound;
	
	public bool canfire;
	
	public UnityEngine.AudioClip ShootOne;
	
	public UnityEngine.AudioClip ShootMachine;
	
	public UnityEngine.AudioClip ReloadClip;
	
	public UnityEngine.Texture2D Aimtexture;
	
	public bool Onmachine;
	
	public bool delayBull;
	
	public bool machineoff;
	
	public UnityEngine.Renderer muzzleFlash;
	
	/// <summary>
	/// Frame number of the latest shot. The starting value of -1 never matches a frame count, so
	/// LateUpdate keeps the flash off until the first shot.
	/// </summary>
	public int m_LastFrameShot = -1;
	
	/// <summary>
	/// Raycast range in world units, used for hit tests and the debug ray.
	/// </summary>
	private int DistShoot = 20;
	
	private int dmg = 15;
	
	private int dmgHead = 50;
	
	public UnityEngine.Transform Pivote;
	
	public virtual System.Collections.IEnumerator Delayshoot()
	{
		// While true, FireOneShot does nothing, so shots are at least 0.18 seconds apart however
		// fast the button is tapped.
		delayBull = true;
		yield return new UnityEngine.WaitForSeconds(0.18f);
		delayBull = false;
	}

	public virtual void FireOneShot()
	{
		if (!delayBull)
		{
			GetComponent<UnityEngine.AudioSource>().clip = ShootOne;
			GetComponent<UnityEngine.AudioSource>().Play();
			StartCoroutine(Delayshoot());
			// FireOneShot does not test for an empty magazine; Update only calls it when Clips >
			// 0.
			Clips = Clips - 1;
			disparando = true;
			// LateUpdate compares this with the current frame to show the muzzle flash.
			m_LastFrameShot = UnityEngine.Time.frameCount;
			UnityEngine.RaycastHit click = new UnityEngine.RaycastHit();
			// The collider's tag sets the damage: 50 for Enemy_Head, 15 for Enemy, nothing for
			// other tags. SendMessage needs a Damage method on the hit object, or Unity logs an
			// error.
			if (UnityEngine.Physics.Raycast(Pivote.position, Pivote.forward, out click, DistShoot))
			{
				UnityEngine.Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, UnityEngine.Color.yellow);
				if(click.transform.tag == "Enemy")
				{
					click.transform.SendMessage("Damage",dmg);
				}
				if(click.transform.tag == "Enemy_Head")
				{
					click.transform.SendMessage("Damage",dmgHead);
				}
			}
			GetComponent<UnityEngine.Animation>()["Shoot"].wrapMode = UnityEngine.WrapMode.Once;
			GetComponent<UnityEngine.AudioSource>().Play();
			GetComponent<UnityEngine.Animation>().Play("Shoot");
			// Brightens the fire button while shooting; StopFire sets its alpha back to 0.3.
			UnityEngine.Color fireColor = Fire.color;
			fireColor.a = 1.2f;
			Fire.color = fireColor;
		}
	}

	public virtual void LateUpdate()
	{
		if (muzzleFlash)
		{
			// set the Muzzle Flash to a random angle each frame that it's enabled
			if (m_LastFrameShot == UnityEngine.Time.frameCount)
			{
				muzzleFlash.transform.localRotation = UnityEngine.Quaternion.AngleAxis(UnityEngine.Random.value * 360, UnityEngine.Vector3.down);
				muzzleFlash.enabled = true;
			}
			// On the frame after a shot the counts no longer match, so the flash is lit for
			// exactly one frame.
			if (m_LastFrameShot != UnityEngine.Time.frameCount)
			{
				muzzleFlash.enabled = false;
			}
		}
	}

	public virtual System.Collections.IEnumerator audioreload()
	{
		reloadsound = true;
		// Keeps reloadsound true for 0.6 seconds; only the low-reserve branch of ReloadGun starts
		// this.
		yield return new UnityEngine.WaitForSeconds(0.6f);
		reloadsound = false;
	}
	
	
	public virtual System.Collections.IEnumerator ReloadGun()
	{
		// Bullets is the reserve copied from Manage.Balas_Gun in Update. With more than 16 in
		// reserve the magazine fills to 17: Clips 5 and reserve 30 give ClipsLeft 12, Clips 17,
		// reserve 18. When Clips is 16 or 17, neither branch runs.
		if (Bullets > 16 && Clips  < 16)
		{
			GetComponent<UnityEngine.AudioSource>().clip = ReloadClip;
			GetComponent<UnityEngine.AudioSource>().loop = false;
			GetComponent<UnityEngine.AudioSource>().Play();
			recargando = true;
			ClipsLeft = ClipsMaximos - Clips;
			GetComponent<UnityEngine.Animation>().CrossFade("Reload");
			Clips  = Clips + ClipsLeft;
			Manage.Balas_Gun = Manage.Balas_Gun - ClipsLeft;
			// Until this wait ends, recargando stops Update from firing or animating walking.
			yield return new UnityEngine.WaitForSeconds(1.1f);
			recargando = false;

		}
		// With 1 to 16 in reserve, only what remains can be loaded: Clips 5 and reserve 10 give
		// ClipsLeft 12, so Clips becomes 15 and the reserve 0.
		if (Bullets <= 16 &&  Bullets > 0  && Clips  < 16)
		{
			recargando = true;
			GetComponent<UnityEngine.AudioSource>().clip = ReloadClip;
			GetComponent<UnityEngine.AudioSource>().loop = false;
			GetComponent<UnityEngine.AudioSource>().Play();
			ClipsLeft = ClipsMaximos - Clips;
			GetComponent<UnityEngine.Animation>().CrossFade("Reload");
			StartCoroutine(audioreload());
			if(Manage.Balas_Gun >= ClipsLeft)
			{
				Clips  = Clips + ClipsLeft;
				Manage.Balas_Gun = Manage.Balas_Gun - ClipsLeft;
			}
			else if(Manage.Balas_Gun < ClipsLeft)
			{
				Clips = Clips + Manage.Balas_Gun;
				Manage.Balas_Gun = Manage.Balas_Gun - Manage.Balas_Gun;
			}
			yield return new UnityEngine.WaitForSeconds(1.5f);
			recargando = false;
			
		}
		if (Bullets <= 0)
		{
			UnityEngine.Debug.Log("Nobalas");
			
		}
	}

	public virtual System.Collections.IEnumerator StopFire()
	{
		// Waits one full Shoot clip length, then dims the fire button and clears disparando, which
		// lets walking animate again.
		yield return new UnityEngine.WaitForSeconds(GetComponent<UnityEngine.Animation>()["Shoot"].length);
		GetComponent<UnityEngine.Animation>()["Shoot"].wrapMode = UnityEngine.WrapMode.Once;
		UnityEngine.Color fireColor = Fire.color;
		fireColor.a = 0.3f;
		Fire.color = fireColor;
		disparando = false;
	}

	public virtual void Start()
	{
		GetComponent<UnityEngine.AudioSource>().clip = ShootOne;
		bullet = (UnityEngine.GameObject)(UnityEngine.Resources.Load("Bullet_M16"));
		GetComponent<UnityEngine.Animation>()["Shoot"].speed = 4.2f;
		GetComponent<UnityEngine.Animation>()["walk"].speed = 12.5f;
		// The Find lookups below overwrite these GetComponent results. The scene needs objects
		// named LeftTouchPad, FireButton, ReloadButton, EndPhaseleft and EndPhaseRigth, each with
		// a GUITexture.
		Fire = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		Endphase = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		EndPhaseR = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		Joy = UnityEngine.GameObject.Find("LeftTouchPad").GetComponent<UnityEngine.GUITexture>();
		Fire = UnityEngine.GameObject.Find("FireButton").GetComponent<UnityEngine.GUITexture>();
		ReloadButt = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		ReloadButt = UnityEngine.GameObject.Find("ReloadButton").GetComponent<UnityEngine.GUITexture>();
		Endphase = UnityEngine.GameObject.Find("EndPhaseleft").GetComponent<UnityEngine.GUITexture>();
		EndPhaseR = UnityEngine.GameObject.Find("EndPhaseRigth").GetComponent<UnityEngine.GUITexture>();
		// Endphase covers the full-height left half of the screen and EndPhaseR the right half;
		// Update uses them to see where a touch ends.
		UnityEngine.Rect inset = Endphase.pixelInset;
		inset.x = UnityEngine.Screen.width - UnityEngine.Screen.width;
		Endphase.pixelInset = inset;
		inset = Endphase.pixelInset;
		inset.y = UnityEngine.Screen.height * 0 / 100;
		Endphase.pixelInset = inset;
		inset = Endphase.pixelInset;
		inset.width = UnityEngine.Screen.width / 2;
		Endphase.pixelInset = inset;
		inset = Endphase.pixelInset;
		inset.height = UnityEngine.Screen.height;
		Endphase.pixelInset = inset;
		inset = EndPhaseR.pixelInset;
		inset.x = UnityEngine.Screen.width / 2;
		EndPhaseR.pixelInset = inset;
		inset = EndPhaseR.pixelInset;
		inset.y = UnityEngine.Screen.height * 0 / 100;
		EndPhaseR.pixelInset = inset;
		inset = EndPhaseR.pixelInset;
		inset.width = UnityEngine.Screen.width / 2;
		EndPhaseR.pixelInset = inset;
		inset = EndPhaseR.pixelInset;
		inset.height = UnityEngine.Screen.height;
		EndPhaseR.pixelInset = inset;
		// Fire sits at 71% across and 25% up. Its height also uses screen width so the button
		// stays square: on a screen 1280 wide it is 128 by 128.
		inset = Fire.pixelInset;
		inset.x = UnityEngine.Screen.width * 71 / 100;
		Fire.pixelInset = inset;
		inset = Fire.pixelInset;
		inset.y = UnityEngine.Screen.height * 25 / 100;
		Fire.pixelInset = inset;
		inset = Fire.pixelInset;
		inset.width = UnityEngine.Screen.width * 10 / 100;
		Fire.pixelInset = inset;
		inset = Fire.pixelInset;
		inset.height = UnityEngine.Screen.width * 10 / 100;
		Fire.pixelInset = inset;
		// The reload button sits at 90% across and 28% up, is a square 7% of screen width, and has
		// alpha 0.2.
		inset = ReloadButt.pixelInset;
		inset.x = UnityEngine.Screen.width * 90 / 100;
		ReloadButt.pixelInset = inset;
		inset = ReloadButt.pixelInset;
		inset.y = UnityEngine.Screen.height * 28 / 100;
		ReloadButt.pixelInset = inset;
		inset = ReloadButt.pixelInset;
		inset.width = UnityEngine.Screen.width * 7 / 100;
		ReloadButt.pixelInset = inset;
		inset = ReloadButt.pixelInset;
		inset.height = UnityEngine.Screen.width * 7 / 100;
		ReloadButt.pixelInset = inset;
		UnityEngine.Color color = ReloadButt.color;
		color.a = 0.2f;
		ReloadButt.color = color;
		// The walk clip starts frozen at speed 0 until a joystick drag in Update sets speed 0.5.
		GetComponent<UnityEngine.Animation>().CrossFade("walk");
		GetComponent<UnityEngine.Animation>()["walk"].speed = 0;
	}
	
	public virtual void OnGUI()
	{
		// draw the ammo count and the aim texture
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 80 / 100, UnityEngine.Screen.height * 5 / 100, 100, 50), "Balas_Gun " + Clips + " / " +  Manage.Balas_Gun);
		// Crosshair: a square 7% of screen width, moved back by half that, 3.5%, on both axes so
		// it sits centred.
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width/2 - UnityEngine.Screen.width * 3.5f/ 100, UnityEngine.Screen.height/2 - UnityEngine.Screen.width * 3.5f/ 100, UnityEngine.Screen.width * 7 / 100 ,UnityEngine.Screen.width * 7 / 100), Aimtexture);
	}
	
	public virtual void Update()
	{
		UnityEngine.Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, UnityEngine.Color.yellow);
		// Refreshes the reserve count that ReloadGun tests.
		Bullets = Manage.Balas_Gun;
		if (!Onmachine)
		{
			if(GetComponent<UnityEngine.AudioSource>().clip == ShootMachine)
			GetComponent<UnityEngine.Animation>()["Shoot"].wrapMode = UnityEngine.WrapMode.Once;
		}
		// Each touch is handled on its own, so one finger can fire while another drags the
		// joystick.
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
		{
			if (touch.phase == UnityEngine.TouchPhase.Began && Fire.HitTest(touch.position))
			{
				if (!recargando)
				{
					// Tapping fire with an empty magazine starts a reload instead.
					if (Clips > 0)
					{
						FireOneShot();
						machineoff = false;
					}
					else if (Clips <= 0)
					{
						StartCoroutine(ReloadGun());
					}
				}
			}
			else if (touch.phase == UnityEngine.TouchPhase.Ended && EndPhaseR.HitTest(touch.position))
			{
				// Lifting a finger on the right half of the screen ends firing.
				StartCoroutine(StopFire());
				machineoff = true;
			}
			// Walking animates only while dragging on the joystick and while not shooting or
			// reloading.
			if (touch.phase == UnityEngine.TouchPhase.Moved && Joy.HitTest(touch.position) && !disparando )
			{
				if (!GetComponent<UnityEngine.Animation>().IsPlaying("Shoot") && !recargando )
				{
					
					GetComponent<UnityEngine.Animation>()["walk"].speed = 0.5f;
					GetComponent<UnityEngine.Animation>().CrossFade("walk");
				}
			}
			else if ((touch.phase == UnityEngine.TouchPhase.Ended && Endphase.HitTest(touch.position)) || touch.phase == UnityEngine.TouchPhase.Canceled)
			GetComponent<UnityEngine.Animation>()["walk"].speed = 0;
			// The reload tap is tested apart from the fire tap. ReloadGun's own ammo tests decide
			// whether anything is loaded.
			if (touch.phase == UnityEngine.TouchPhase.Began && ReloadButt.HitTest(touch.position))
			StartCoroutine(ReloadGun());
		}
	}
	
	public virtual void Main()
	{
	}
	
}
