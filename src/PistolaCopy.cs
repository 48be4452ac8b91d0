[System.Serializable]
public class PistolaCopy : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform muzzleTransform;
	
	private UnityEngine.GameObject bullet;
	
	private UnityEngine.GameObject instantiatedBullet;
	
	private UnityEngine.Quaternion bulletRotation = new UnityEngine.Quaternion(0.7f,(float)0,(float)0,0.7f);
	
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
	
	public int m_LastFrameShot = -1;
	
	private int DistShoot = 20;
	
	private int dmg = 15;
	
	private int dmgHead = 50;
	
	public UnityEngine.Transform Pivote;
	
	public virtual System.Collections.IEnumerator Delayshoot()
	{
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
			// Taps within 0.18 s of the last shot are ignored while delayBull is set.
			StartCoroutine(Delayshoot());
			// The round is spent before the raycast, so misses use ammo too.
			Clips = Clips - 1;
			disparando = true;
			// LateUpdate shows the muzzle flash only on the frame whose number matches this.
			m_LastFrameShot = UnityEngine.Time.frameCount;
			UnityEngine.RaycastHit click = new UnityEngine.RaycastHit();
			// Hits count only within DistShoot (20) units along the Pivote's forward axis. Body
			// tags take 15 damage and head tags take 50.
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
			// GUITexture.color is a struct, so the alpha is set on a copy and written back. This
			// sets alpha 1.2, and StopFire later sets 0.3.
			float alpha = (float)1.2f;
			UnityEngine.Color _temp2;
			_temp2 = Fire.color;
			alpha = _temp2.a = alpha;
			UnityEngine.Color _temp3;
			Fire.color = _temp3 = _temp2;
		}
	}

	public virtual void LateUpdate()
	{
		if (muzzleFlash)
		{
			// set the Muzzle Flash to a random angle each frame that it's enabled
			if (m_LastFrameShot == UnityEngine.Time.frameCount)
			{
				// A random spin about the down axis makes each flash look different.
				muzzleFlash.transform.localRotation = UnityEngine.Quaternion.AngleAxis(UnityEngine.Random.value * 360, UnityEngine.Vector3.down);
				muzzleFlash.enabled = true;
			}
			if (m_LastFrameShot != UnityEngine.Time.frameCount)
			{
				muzzleFlash.enabled = false;
			}
		}
	}

	public virtual System.Collections.IEnumerator audioreload()
	{
		reloadsound = true;
		yield return new UnityEngine.WaitForSeconds(0.6f);
		reloadsound = false;
	}
	
	
	public virtual System.Collections.IEnumerator ReloadGun()
	{
		// Bullets is the reserve copied from Manage.Balas_Gun in Update. A magazine holding 16 or
		// 17 is never reloaded.
		if (Bullets > 16 && Clips  < 16)
		{
			GetComponent<UnityEngine.AudioSource>().clip = ReloadClip;
			GetComponent<UnityEngine.AudioSource>().loop = false;
			GetComponent<UnityEngine.AudioSource>().Play();
			recargando = true;
			// Tops the magazine up to ClipsMaximos (17). With Clips 5, ClipsLeft is 12, Clips
			// becomes 17 and the reserve drops by 12. A reserve above 16 always covers ClipsLeft,
			// which is at most 17.
			ClipsLeft = ClipsMaximos - Clips;
			GetComponent<UnityEngine.Animation>().CrossFade("Reload");
			Clips  = Clips + ClipsLeft;
			Manage.Balas_Gun = Manage.Balas_Gun - ClipsLeft;
			// recargando stays true through the wait, which blocks fire taps and the walk
			// animation in Update.
			yield return new UnityEngine.WaitForSeconds(1.1f);
			recargando = false;

		}
		if (Bullets <= 16 &&  Bullets > 0  && Clips  < 16)
		{
			recargando = true;
			GetComponent<UnityEngine.AudioSource>().clip = ReloadClip;
			GetComponent<UnityEngine.AudioSource>().loop = false;
			GetComponent<UnityEngine.AudioSource>().Play();
			ClipsLeft = ClipsMaximos - Clips;
			GetComponent<UnityEngine.Animation>().CrossFade("Reload");
			StartCoroutine(audioreload());
			// Takes only what the reserve holds. Clips 5 with a reserve of 8 gives Clips 13 and an
			// empty reserve.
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
		yield return new UnityEngine.WaitForSeconds(GetComponent<UnityEngine.Animation>()["Shoot"].length);
		GetComponent<UnityEngine.Animation>()["Shoot"].wrapMode = UnityEngine.WrapMode.Once;
		float alpha = (float)0.3f;
		UnityEngine.Color _temp4;
		UnityEngine.Color _G1;
		_temp4 = _G1 = Fire.color;
		alpha = _temp4.a = alpha;
		UnityEngine.Color _temp5;
		Fire.color = _temp5 = _temp4;
		// Walking stays blocked while disparando is true, so it resumes only after a touch ends on
		// the right half.
		disparando = false;
	}

	public virtual void Start()
	{
		GetComponent<UnityEngine.AudioSource>().clip = ShootOne;
		bullet = (UnityEngine.GameObject)(UnityEngine.Resources.Load("Bullet_M16"));
		GetComponent<UnityEngine.Animation>()["Shoot"].speed = (float)4.2f;
		GetComponent<UnityEngine.Animation>()["walk"].speed = (float)12.5f;
		Fire = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		Endphase = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		EndPhaseR = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		// GameObject.Find needs objects named LeftTouchPad, FireButton, ReloadButton, EndPhaseleft
		// and EndPhaseRigth in the scene, or this throws.
		Joy = UnityEngine.GameObject.Find("LeftTouchPad").GetComponent<UnityEngine.GUITexture>();
		Fire = UnityEngine.GameObject.Find("FireButton").GetComponent<UnityEngine.GUITexture>();
		ReloadButt = (UnityEngine.GUITexture)(GetComponent(typeof(UnityEngine.GUITexture)));
		ReloadButt = UnityEngine.GameObject.Find("ReloadButton").GetComponent<UnityEngine.GUITexture>();
		Endphase = UnityEngine.GameObject.Find("EndPhaseleft").GetComponent<UnityEngine.GUITexture>();
		EndPhaseR = UnityEngine.GameObject.Find("EndPhaseRigth").GetComponent<UnityEngine.GUITexture>();
		// Always 0, so the left end zone starts at the screen's left edge.
		int valorx = UnityEngine.Screen.width - UnityEngine.Screen.width;
		UnityEngine.Rect _temp6;
		int lbl9;
		UnityEngine.Rect _temp8;
		int val8;
		UnityEngine.Rect _temp10;
		int val9;
		UnityEngine.Rect _temp12;
		int val10;
		UnityEngine.Rect _temp14;
		int val11;
		UnityEngine.Rect _temp16;
		int val12;
		UnityEngine.Rect _temp18;
		int val13;
		UnityEngine.Rect _temp20;
		int val14;
		UnityEngine.Rect _temp22;
		int val15;
		UnityEngine.Rect _temp24;
		int val16;
		UnityEngine.Rect _temp26;
		int val17;
		UnityEngine.Rect _temp28;
		int val18;
		UnityEngine.Rect _temp30;
		int val19;
		UnityEngine.Rect _temp32;
		int val20;
		UnityEngine.Rect _temp34;
		int val21;
		UnityEngine.Rect _temp36;
		float val22;
		UnityEngine.Color _temp38;
		// Endphase covers the left half of the screen and EndPhaseR covers the right half, each at
		// full height.
		_temp6 = Endphase.pixelInset;
		float xy = _temp6.x = (float)valorx;
		UnityEngine.Rect _temp7;
		Endphase.pixelInset = _temp7 = _temp6;
		lbl9 = UnityEngine.Screen.height * 0 / 100;
		_temp8 = Endphase.pixelInset;
		float xy2 = _temp8.y = (float)lbl9;
		UnityEngine.Rect _temp9;
		Endphase.pixelInset = _temp9 = _temp8;
		val8 = UnityEngine.Screen.width / 2;
		_temp10 = Endphase.pixelInset;
		float w = _temp10.width = (float)val8;
		UnityEngine.Rect _temp11;
		Endphase.pixelInset = _temp11 = _temp10;
		val9 = UnityEngine.Screen.height;
		_temp12 = Endphase.pixelInset;
		float h = _temp12.height = (float)val9;
		UnityEngine.Rect _temp13;
		Endphase.pixelInset = _temp13 = _temp12;
		val10 = UnityEngine.Screen.width / 2;
		_temp14 = EndPhaseR.pixelInset;
		float x = _temp14.x = (float)val10;
		UnityEngine.Rect _temp15;
		EndPhaseR.pixelInset = _temp15 = _temp14;
		val11 = UnityEngine.Screen.height * 0 / 100;
		_temp16 = EndPhaseR.pixelInset;
		float y = _temp16.y = (float)val11;
		UnityEngine.Rect _temp17;
		EndPhaseR.pixelInset = _temp17 = _temp16;
		val12 = UnityEngine.Screen.width / 2;
		_temp18 = EndPhaseR.pixelInset;
		float w2 = _temp18.width = (float)val12;
		UnityEngine.Rect _temp19;
		EndPhaseR.pixelInset = _temp19 = _temp18;
		val13 = UnityEngine.Screen.height;
		_temp20 = EndPhaseR.pixelInset;
		float h2 = _temp20.height = (float)val13;
		UnityEngine.Rect _temp21;
		EndPhaseR.pixelInset = _temp21 = _temp20;
		// Button layout uses integer percentages, truncated. On 1280x720, Fire sits at (908, 180)
		// as a 128 square and the reload button at (1152, 201) as an 89 square. Both squares are
		// sized from width alone.
		val14 = UnityEngine.Screen.width * 71 / 100;
		_temp22 = Fire.pixelInset;
		float x2 = _temp22.x = (float)val14;
		UnityEngine.Rect _temp23;
		Fire.pixelInset = _temp23 = _temp22;
		val15 = UnityEngine.Screen.height * 25 / 100;
		_temp24 = Fire.pixelInset;
		float y2 = _temp24.y = (float)val15;
		UnityEngine.Rect _temp25;
		Fire.pixelInset = _temp25 = _temp24;
		val16 = UnityEngine.Screen.width * 10 / 100;
		_temp26 = Fire.pixelInset;
		float w3 = _temp26.width = (float)val16;
		UnityEngine.Rect _temp27;
		Fire.pixelInset = _temp27 = _temp26;
		val17 = UnityEngine.Screen.width * 10 / 100;
		_temp28 = Fire.pixelInset;
		float h3 = _temp28.height = (float)val17;
		UnityEngine.Rect _temp29;
		Fire.pixelInset = _temp29 = _temp28;
		val18 = UnityEngine.Screen.width * 90 / 100;
		_temp30 = ReloadButt.pixelInset;
		float x3 = _temp30.x = (float)val18;
		UnityEngine.Rect _temp31;
		ReloadButt.pixelInset = _temp31 = _temp30;
		val19 = UnityEngine.Screen.height * 28 / 100;
		_temp32 = ReloadButt.pixelInset;
		float y3 = _temp32.y = (float)val19;
		UnityEngine.Rect _temp33;
		ReloadButt.pixelInset = _temp33 = _temp32;
		val20 = UnityEngine.Screen.width * 7 / 100;
		_temp34 = ReloadButt.pixelInset;
		float w4 = _temp34.width = (float)val20;
		UnityEngine.Rect _temp35;
		ReloadButt.pixelInset = _temp35 = _temp34;
		val21 = UnityEngine.Screen.width * 7 / 100;
		_temp36 = ReloadButt.pixelInset;
		float h4 = _temp36.height = (float)val21;
		UnityEngine.Rect _temp37;
		ReloadButt.pixelInset = _temp37 = _temp36;
		val22 = 0.2f;
		_temp38 = ReloadButt.color;
		float alpha = _temp38.a = val22;
		UnityEngine.Color _temp39;
		ReloadButt.color = _temp39 = _temp38;
		// The walk clip starts at speed 0, so it holds its pose until the joystick is dragged.
		GetComponent<UnityEngine.Animation>().CrossFade("walk");
		GetComponent<UnityEngine.Animation>()["walk"].speed = (float)0;
	}
	
	public virtual void OnGUI()
	{
		// draw the ammo count and the aim texture
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 80 / 100, UnityEngine.Screen.height * 5 / 100, (float)100, (float)50), "Balas_Gun " + Clips + " / " +  Manage.Balas_Gun);
		// The crosshair is a centered square 7% of screen width. Both offsets use width so it
		// stays square. On 1280x720 it sits at (595.2, 315.2) and is 89 wide.
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width/2 - UnityEngine.Screen.width * 3.5f/ 100, UnityEngine.Screen.height/2 - UnityEngine.Screen.width * 3.5f/ 100, UnityEngine.Screen.width * 7 / 100 ,UnityEngine.Screen.width * 7 / 100), Aimtexture);
	}
	
	public virtual void Update()
	{
		UnityEngine.Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, UnityEngine.Color.yellow);
		Bullets = Manage.Balas_Gun;
		if (!Onmachine)
		{
			if(GetComponent<UnityEngine.AudioSource>().clip == ShootMachine)
			GetComponent<UnityEngine.Animation>()["Shoot"].wrapMode = UnityEngine.WrapMode.Once;
		}
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
		{
			if (touch.phase == UnityEngine.TouchPhase.Began && Fire.HitTest(touch.position))
			{
				if (!recargando)
				{
					if (Clips > 0)
					{
						FireOneShot();
						machineoff = false;
					}
					else if (Clips <= 0)
					{
						// An empty magazine turns a fire tap into a reload.
						StartCoroutine(ReloadGun());
					}
				}
			}
			else if (touch.phase == UnityEngine.TouchPhase.Ended && EndPhaseR.HitTest(touch.position))
			{
				// A touch ending anywhere on the right half runs StopFire and frees walking.
				StartCoroutine(StopFire());
				machineoff = true;
			}
			// Dragging the joystick walks at half speed, but not during a shot or reload. A touch
			// ending on the left half, or any cancelled touch, freezes the walk again.
			if (touch.phase == UnityEngine.TouchPhase.Moved && Joy.HitTest(touch.position) && !disparando )
			{
				if (!GetComponent<UnityEngine.Animation>().IsPlaying("Shoot") && !recargando )
				{
					
					GetComponent<UnityEngine.Animation>()["walk"].speed = (float)0.5f;
					GetComponent<UnityEngine.Animation>().CrossFade("walk");
				}
			}
			else if ((touch.phase == UnityEngine.TouchPhase.Ended && Endphase.HitTest(touch.position)) || touch.phase == UnityEngine.TouchPhase.Canceled)
			GetComponent<UnityEngine.Animation>()["walk"].speed = (float)0;
			if (touch.phase == UnityEngine.TouchPhase.Began && ReloadButt.HitTest(touch.position))
			StartCoroutine(ReloadGun());
		}
	}
	
	public virtual void Main()
	{
	}
	
}
