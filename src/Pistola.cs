/*
 * Runs a touch-controlled pistol in Unity. Each frame, Update checks every touch against the
 * on-screen GUITexture buttons that Start places as fractions of the screen size. A touch can
 * toggle the aim view (Vision), fire (FireOneShot, a raycast from Pivote), start the ReloadGun
 * coroutine, or drive and freeze the walk animation. Ammo is split between the static Clips
 * magazine and the reserve Manage.Balas_Gun, and the flags recargando, disparando and delayBull
 * gate input while coroutines run. LateUpdate shows a muzzle flash only on the frame of a shot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class Pistola : MonoBehaviour
{
	 public Transform muzzleTransform;
	 private GameObject bullet;
	 private GameObject instantiatedBullet;
	 /// <summary>
	 /// With components (0.7, 0, 0, 0.7), this is close to a 90-degree turn about the X axis.
	 /// </summary>
	 private Quaternion bulletRotation = new Quaternion(0.7f,0.0f,0.0f,0.7f);
	 public Camera Camplayer;
	 public GameObject PistolaVision;
	 public GameObject hh;
	 public GameObject Player;
	 public bool BolVision;
	 public bool BolGun;
	 public GameObject Blood;
	 public GameObject Sparks;
	 private Manage manager;
	 public AnimationClip Gun_Walk;
	 public AnimationClip Shoot;
	 public AnimationClip Reload;
	 public Rect touchZone;
	 public GUITexture Fire;
	 public GUITexture ReloadButt;
	 public GUITexture AimButton;
	 public bool caminando;
	 public GUITexture Joy;
	 public bool disparando;
	 public GUITexture Endphase;
	 public GUITexture EndPhaseR;
	 public int Bullets;
	 /// <summary>
	 /// Static, so every Pistola instance shares one magazine count, and each Start resets it.
	 /// </summary>
	 [NonSerialized]
	 public static int Clips;
	 public int ClipsLeft;
	 /// <summary>
	 /// Magazine capacity; ReloadGun fills Clips up to this value.
	 /// </summary>
	 private int ClipsMaximos=17;
	 public bool recargando;
	 public bool reloadsound;
	 public bool canfire;
	 public AudioClip ShootOne;
	 public AudioClip ReloadClip;
	 public Texture2D Aimtexture;
	 public bool Onmachine;
	 public bool delayBull;
	 public bool machineoff;
	 public Renderer muzzleFlash;
	 public Renderer muzzleFlashV;
	 /// <summary>
	 /// Starts at -1 so it can never equal Time.frameCount before the first shot.
	 /// </summary>
	 public int m_LastFrameShot = -1;
	 /// <summary>
	 /// Raycast range in world units, also used for the debug ray length.
	 /// </summary>
	 private int DistShoot=20;
	 private int dmg=25;
	 private int dmgHead=55;
	 public Transform Pivote;
	 
	 /// <summary>
	 /// Blocks FireOneShot for 0.18 s after each shot, so taps closer together than that are
	 /// dropped.
	 /// </summary>
	 public virtual IEnumerator Delayshoot()
	{
		delayBull = true;
		yield return new WaitForSeconds(0.18f);
		delayBull = false;
	}
	
	/// <summary>
	/// Toggles between hip view (BolGun, field of view 66, hh shown) and scoped view (BolVision,
	/// field of view 45, PistolaVision shown), keeping the Aim flags opposite to each other. If
	/// neither flag is set, nothing changes.
	/// </summary>
	public virtual void Vision()
	{
		if (BolGun)
		{
			(Player.GetComponent(typeof(Aim)) as Aim).Vision = true;
			(Player.GetComponent(typeof(Aim)) as Aim).GunVision = false;
			Debug.Log("VisionPistola");
			BolVision = true;
			BolGun = false;
			Camplayer.fieldOfView = 45;
			PistolaVision.SetActive(true);
			hh.SetActive(false);
		}
		else
		{
			if (BolVision)
			{
				(Player.GetComponent(typeof(Aim)) as Aim).GunVision = true;
				(Player.GetComponent(typeof(Aim)) as Aim).Vision = false;
				Debug.Log("Vision");
				BolGun = true;
				BolVision = false;
				Camplayer.fieldOfView = 66;
				hh.SetActive(true);
				PistolaVision.SetActive(false);
			}
		}
	}
	
	public virtual void FireOneShot()
	{
		if (!delayBull)
		{
			(GetComponent<AudioSource>() as AudioSource).clip = ShootOne;
			(GetComponent<AudioSource>() as AudioSource).Play();
			StartCoroutine(Delayshoot());
			// The round is spent before the raycast, so misses also use ammo.
			Clips--;
			disparando = true;
			m_LastFrameShot = Time.frameCount;
			RaycastHit hit = new RaycastHit();
			// Damage depends on the hit collider's tag: "Enemy" takes dmg (25) with blood,
			// "Enemy_Head" takes dmgHead (55) with blood, and any other tag makes sparks. The hit
			// object needs a Damage method to receive the message.
			if (Physics.Raycast(Pivote.position, Pivote.forward, out hit, (float)DistShoot))
			{
				Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);
				if (hit.transform.tag == "Enemy")
				{
					hit.transform.SendMessage("Damage",dmg);
					Instantiate(Blood,hit.point,Quaternion.identity);
				}
				else
				{
					if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head")
					{
					Instantiate(Sparks,hit.point,Quaternion.identity);
					}
				}
				if (hit.transform.tag == "Enemy_Head")
				{
					hit.transform.SendMessage("Damage",dmgHead);
					Instantiate(Blood,hit.point,Quaternion.identity);
				}
			}
			GetComponent<Animation>()["Shoot"].wrapMode = WrapMode.Once;
			(GetComponent<AudioSource>() as AudioSource).Play();
			(GetComponent<Animation>() as Animation).Play("Shoot");
			// Alpha 1.2 lights the fire button up; StopFire dims it back to 0.3.
			Color fireColor = Fire.color;
			fireColor.a = 1.2f;
			Fire.color = fireColor;
		}
	}
	
	public virtual void LateUpdate()
	{
		if (BolGun && muzzleFlash)
		{
			if (m_LastFrameShot == Time.frameCount)
			{
				// A random roll about the barrel axis makes consecutive flashes look different.
				muzzleFlash.transform.localRotation = Quaternion.AngleAxis(UnityEngine.Random.value * 360, Vector3.down);
				muzzleFlash.enabled = true;
			}
			if (m_LastFrameShot != Time.frameCount)
			{
				muzzleFlash.enabled = false;
			}
		}
		if (BolVision && muzzleFlashV)
		{
			if (m_LastFrameShot == Time.frameCount)
			{
				muzzleFlashV.transform.localRotation = Quaternion.AngleAxis(UnityEngine.Random.value * 360, Vector3.down);
				muzzleFlashV.enabled = true;
			}
			if (m_LastFrameShot != Time.frameCount)
			{
				muzzleFlashV.enabled = false;
			}
		}
		// Both flashes are hidden off the shot frame whatever the view mode. This keeps the flash
		// of the view just switched away from from staying lit.
		if (m_LastFrameShot != Time.frameCount)
		{
			if (muzzleFlash) muzzleFlash.enabled = false;
			if (muzzleFlashV) muzzleFlashV.enabled = false;
		}
	}
	
	/// <summary>
	/// Raises reloadsound for 0.6 s.
	/// </summary>
	public virtual IEnumerator audioreload()
	{
		reloadsound = true;
		yield return new WaitForSeconds(0.6f);
		reloadsound = false;
	}
	
	public virtual IEnumerator ReloadGun()
	{
		// Bullets mirrors the reserve Manage.Balas_Gun as read in Update, and Clips is the static
		// magazine count. With more than 16 in reserve, the magazine is filled straight to
		// ClipsMaximos. For example, Clips 5 gives ClipsLeft 12, so Clips becomes 17 and the
		// reserve drops by 12.
		if (Bullets > 16 && Clips <= 16)
		{
			(GetComponent<AudioSource>() as AudioSource).clip = ReloadClip;
			(GetComponent<AudioSource>() as AudioSource).loop = false;
			(GetComponent<AudioSource>() as AudioSource).Play();
			recargando = true;
			ClipsLeft = ClipsMaximos - Clips;
			(GetComponent<Animation>() as Animation).CrossFade("Reload");
			Clips += ClipsLeft;
			Manage.Balas_Gun -= ClipsLeft;
			yield return new WaitForSeconds(1.1f);
			recargando = false;
		}
		// Partial reload with 16 or fewer rounds in reserve. For example, with Bullets 10 and
		// Clips 3, ClipsLeft is 14. The reserve of 10 is below 14, so Clips becomes 13 and the
		// reserve becomes 0.
		if (Bullets <= 16 && Bullets > 0 && Clips < 16)
		{
			recargando = true;
			(GetComponent<AudioSource>() as AudioSource).clip = ReloadClip;
			(GetComponent<AudioSource>() as AudioSource).loop = false;
			(GetComponent<AudioSource>() as AudioSource).Play();
			ClipsLeft = ClipsMaximos - Clips;
			(GetComponent<Animation>() as Animation).CrossFade("Reload");
			StartCoroutine(audioreload());
			if (Manage.Balas_Gun >= ClipsLeft)
			{
				Clips += ClipsLeft;
				Manage.Balas_Gun -= ClipsLeft;
			}
			else if (Manage.Balas_Gun < ClipsLeft)
			{
				Clips += Manage.Balas_Gun;
				Manage.Balas_Gun -= Manage.Balas_Gun;
			}
			// recargando stays set for 1.5 s, which blocks firing and the walk animation in
			// Update.
			yield return new WaitForSeconds(1.5f);
			recargando = false;
		}
		// Bullets is the copy made in Update, so this branch sees the reserve as it was before
		// this reload.
		if (Bullets <= 0)
		{
			Debug.Log("Nobalas");
		}
	}
	
	/// <summary>
	/// Waits for the length of the Shoot clip, then dims the fire button and clears disparando,
	/// which lets joystick moves restart the walk animation.
	/// </summary>
	public virtual IEnumerator StopFire()
	{
		yield return new WaitForSeconds(GetComponent<Animation>()["Shoot"].length);
		GetComponent<Animation>()["Shoot"].wrapMode = WrapMode.Once;
		Color fireColor = Fire.color;
		fireColor.a = 0.3f;
		Fire.color = fireColor;
		disparando = false;
	}
	
	/// <summary>
	/// Returns to hip view each time the pistol is enabled. Player is taken from the hierarchy
	/// root, which must carry an Aim component.
	/// </summary>
	public virtual void OnEnable()
	{
		PistolaVision.SetActive(false);
		hh.SetActive(true);
		recargando = false;
		Player = this.transform.root.gameObject;
		(Player.GetComponent(typeof(Aim)) as Aim).GunVision = true;
		(Player.GetComponent(typeof(Aim)) as Aim).Vision = false;
		Camplayer.fieldOfView = 66;
		BolGun = true;
		PistolaVision.SetActive(false);
	}
	
	public virtual void Start()
	{
		// Every Start refills the shared magazine to 17.
		Clips = ClipsMaximos;
		Player = this.transform.root.gameObject;
		BolGun = true;
		PistolaVision.SetActive(false);
		(GetComponent<AudioSource>() as AudioSource).clip = ShootOne;
		bullet = (GameObject)Resources.Load("Bullet_M16");
		GetComponent<Animation>()["Shoot"].speed = 4.2f;
		GetComponent<Animation>()["Gun_Walk"].speed = 1.5f;
		Fire = (GUITexture)GetComponent(typeof(GUITexture));
		Endphase = (GUITexture)GetComponent(typeof(GUITexture));
		EndPhaseR = (GUITexture)GetComponent(typeof(GUITexture));
		// Each named object must exist in the scene, or GetComponent on the null result throws.
		Joy = GameObject.Find("LeftTouchPad").GetComponent<GUITexture>();
		Fire = GameObject.Find("FireButton").GetComponent<GUITexture>();
		AimButton = (GUITexture)GetComponent(typeof(GUITexture));
		AimButton = GameObject.Find("AimButton").GetComponent<GUITexture>();
		ReloadButt = (GUITexture)GetComponent(typeof(GUITexture));
		ReloadButt = GameObject.Find("ReloadButton").GetComponent<GUITexture>();
		Endphase = GameObject.Find("EndPhaseleft").GetComponent<GUITexture>();
		EndPhaseR = GameObject.Find("EndPhaseRigth").GetComponent<GUITexture>();

		// Endphase covers the left half of the screen. Its x evaluates to 0 and its y to 0.
		Rect inset = this.Endphase.pixelInset;
		inset.x = Screen.width - Screen.width;
		this.Endphase.pixelInset = inset;
		inset = this.Endphase.pixelInset;
		inset.y = Screen.height * 0 / 100;
		this.Endphase.pixelInset = inset;
		inset = this.Endphase.pixelInset;
		inset.width = Screen.width / 2;
		this.Endphase.pixelInset = inset;
		inset = this.Endphase.pixelInset;
		inset.height = Screen.height;
		this.Endphase.pixelInset = inset;

		// EndPhaseR covers the right half, starting at x = Screen.width / 2.
		inset = this.EndPhaseR.pixelInset;
		inset.x = Screen.width / 2;
		this.EndPhaseR.pixelInset = inset;
		inset = this.EndPhaseR.pixelInset;
		inset.y = Screen.height * 0 / 100;
		this.EndPhaseR.pixelInset = inset;
		inset = this.EndPhaseR.pixelInset;
		inset.width = Screen.width / 2;
		this.EndPhaseR.pixelInset = inset;
		inset = this.EndPhaseR.pixelInset;
		inset.height = Screen.height;
		this.EndPhaseR.pixelInset = inset;

		// Sizes are integer percentages, truncated. Width and height both use Screen.width, so the
		// button is square. At 1280x720: x 908, y 180, size 128.
		inset = this.Fire.pixelInset;
		inset.x = Screen.width * 71 / 100;
		this.Fire.pixelInset = inset;
		inset = this.Fire.pixelInset;
		inset.y = Screen.height * 25 / 100;
		this.Fire.pixelInset = inset;
		inset = this.Fire.pixelInset;
		inset.width = Screen.width * 10 / 100;
		this.Fire.pixelInset = inset;
		inset = this.Fire.pixelInset;
		inset.height = Screen.width * 10 / 100;
		this.Fire.pixelInset = inset;

		inset = this.ReloadButt.pixelInset;
		inset.x = Screen.width * 90 / 100;
		this.ReloadButt.pixelInset = inset;
		inset = this.ReloadButt.pixelInset;
		inset.y = Screen.height * 28 / 100;
		this.ReloadButt.pixelInset = inset;
		inset = this.ReloadButt.pixelInset;
		inset.width = Screen.width * 7 / 100;
		this.ReloadButt.pixelInset = inset;
		inset = this.ReloadButt.pixelInset;
		inset.height = Screen.width * 7 / 100;
		this.ReloadButt.pixelInset = inset;
		Color buttonColor = this.ReloadButt.color;
		buttonColor.a = 0.4f;
		this.ReloadButt.color = buttonColor;

		inset = this.AimButton.pixelInset;
		inset.x = Screen.width * 80 / 100;
		this.AimButton.pixelInset = inset;
		inset = this.AimButton.pixelInset;
		inset.y = Screen.height * 12 / 100;
		this.AimButton.pixelInset = inset;
		inset = this.AimButton.pixelInset;
		inset.width = Screen.width * 7 / 100;
		this.AimButton.pixelInset = inset;
		inset = this.AimButton.pixelInset;
		inset.height = Screen.width * 7 / 100;
		this.AimButton.pixelInset = inset;
		buttonColor = this.AimButton.color;
		buttonColor.a = 0.5f;
		this.AimButton.color = buttonColor;

		(GetComponent<Animation>() as Animation).CrossFade("Gun_Walk");
		GetComponent<Animation>()["Gun_Walk"].speed = 0;
	}
	
	public virtual void OnGUI()
	{
		if (BolGun)
		{
			// Draws a crosshair centred on the screen, with a side of 7% of the screen width. At
			// 1000x600: x 465, y 265, size 70.
			GUI.Label(new Rect((float)(Screen.width / 2 - ((float)Screen.width * 3.5f / 100)), (float)(Screen.height / 2 - ((float)Screen.width * 3.5f / 100)), (float)(Screen.width * 7 / 100), (float)(Screen.width * 7 / 100)), Aimtexture);
		}
	}
	
	public virtual void Update()
	{
		Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);
		// Copies the reserve every frame; ReloadGun reads this copy.
		Bullets = Manage.Balas_Gun;
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && AimButton.HitTest(touch.position))
			{
				Vision();
			}
			// On an empty magazine, a fire tap starts a reload instead. While recargando is set,
			// fire taps are ignored.
			if (touch.phase == TouchPhase.Began && Fire.HitTest(touch.position))
			{
				if (!recargando)
				{
					if (Clips > 0)
					{
						FireOneShot();
						machineoff = false;
					}
					else
					{
						if (Clips <= 0)
						{
							StartCoroutine(ReloadGun());
						}
					}
				}
			}
			else
			{
				// This is reached only when the touch is not a fire-button Began. A touch that
				// ends on the right half stops firing.
				if (touch.phase == TouchPhase.Ended && EndPhaseR.HitTest(touch.position))
				{
					StartCoroutine(StopFire());
					machineoff = true;
				}
			}
			// A joystick drag plays the walk animation only when no shot is in progress and no
			// reload is running.
			if (touch.phase == TouchPhase.Moved && Joy.HitTest(touch.position) && !disparando)
			{
				if (!(GetComponent<Animation>() as Animation).IsPlaying("Shoot") && !recargando)
				{
					GetComponent<Animation>()["Gun_Walk"].speed = 0.5f;
					(GetComponent<Animation>() as Animation).CrossFade("Gun_Walk");
				}
			}
			else
			{
				// A touch that ends on the left half, or any cancelled touch, freezes the walk
				// pose.
				if ((touch.phase == TouchPhase.Ended && Endphase.HitTest(touch.position)) || touch.phase == TouchPhase.Canceled)
				{
					GetComponent<Animation>()["Gun_Walk"].speed = 0;
				}
			}
			// Unlike the fire path, this starts ReloadGun whatever the current state. ReloadGun's
			// own conditions decide whether any ammo moves.
			if (touch.phase == TouchPhase.Began && ReloadButt.HitTest(touch.position))
			{
				StartCoroutine(ReloadGun());
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}
