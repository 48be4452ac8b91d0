/*
 * Runs a touch-controlled shotgun: Start lays out the on-screen buttons as fractions of the
 * screen, and Update polls touches each frame to toggle aim view, fire, reload or drive the walk
 * animation. FireOneShot casts three rays from Pivote and sends damage messages to anything tagged
 * Enemy or Enemy_Head, while ReloadGun moves shells from the reserve Manage.Balas_Shootgun into
 * the static Clips magazine. Shared flags recargando, delayBull and disparando gate which actions
 * may start, and coroutines clear them later. LateUpdate shows a muzzle flash only on the frame
 * stored in m_LastFrameShot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class ShotgunJS : MonoBehaviour
{
	public UnityEngine.Transform muzzleTransform;

	private GameObject bullet;

	private GameObject instantiatedBullet;

	/// <summary>
	/// Components near 0.7 and 0.7 make this roughly a 90-degree rotation about the X axis.
	/// </summary>
	private Quaternion bulletRotation = new Quaternion(0.7f, 0, 0, 0.7f);

	public UnityEngine.Camera Camplayer;

	public GameObject PistolaVision;

	public GameObject Pistola;

	public GameObject Player;

	public bool BolVision;

	public bool BolGun;

	public UnityEngine.GUITexture AimButton;

	public UnityEngine.Renderer muzzleFlashV;

	public GameObject Blood;

	public GameObject Sparks;

	private Manage manager;

	public UnityEngine.AnimationClip Gun_Walk;

	public UnityEngine.AnimationClip Shoot;

	public UnityEngine.AnimationClip Reload;

	public UnityEngine.AnimationClip Reload_Shotgun;

	public UnityEngine.AnimationClip Shootgun_Shoot;

	public UnityEngine.Rect touchZone;

	public UnityEngine.GUITexture Fire;

	public UnityEngine.GUITexture ReloadButt;

	public bool caminando;

	public UnityEngine.GUITexture Joy;

	public bool disparando;

	public UnityEngine.GUITexture Endphase;

	public UnityEngine.GUITexture EndPhaseR;

	public int Bullets;

	[NonSerialized]
	public static int Clips;

	public int ClipsLeft;

	/// <summary>
	/// Magazine capacity; ReloadGun tops Clips up to this value and Start fills it to this value.
	/// </summary>
	private int ClipsMaximos = 8;

	public bool recargando;

	public bool reloadsound;

	public bool canfire;

	public UnityEngine.AudioClip ShootOne;

	public UnityEngine.AudioClip ReloadClip;

	public UnityEngine.Texture2D Aimtexture;

	public bool Onmachine;

	public bool delayBull;

	public bool machineoff;

	public UnityEngine.Renderer muzzleFlash;

	/// <summary>
	/// -1 never equals a real frame count, so no flash shows before the first shot.
	/// </summary>
	public int m_LastFrameShot = -1;

	/// <summary>
	/// Ray length in world units for every shot ray.
	/// </summary>
	private int DistShoot = 17;

	private int dmg = 100;

	/// <summary>
	/// Sent instead of dmg when a ray hits an Enemy_Head-tagged collider.
	/// </summary>
	private int dmgHead = 130;

	public UnityEngine.Transform Pivote;

	public UnityEngine.Transform Angulo_1;

	public UnityEngine.Transform Angulo_2;

	public virtual void OnEnable()
	{
		this.PistolaVision.SetActive(false);
		this.Pistola.SetActive(true);
		this.recargando = false;
		// The Aim component is looked up on the hierarchy root, so this script must sit under the
		// player object.
		this.Player = this.transform.root.gameObject;
		((Aim)this.Player.GetComponent(typeof(Aim))).GunVision = true;
		((Aim)this.Player.GetComponent(typeof(Aim))).Vision = false;
		// 66 is the hip-view field of view; Vision switches between it and 45.
		this.Camplayer.fieldOfView = (float) 66;
		this.BolGun = true;
		this.PistolaVision.SetActive(false);
		return;
	}

	public virtual IEnumerator Delayshoot()
	{
		// FireOneShot refuses to fire while this is true, so manual shots are at least 0.7 seconds
		// apart.
		this.delayBull = true;
		yield return new WaitForSeconds((float) 0.7f);
		this.delayBull = false;
	}

	public virtual void Vision()
	{
		// BolGun and BolVision are kept opposite; if both were false, neither branch runs and the
		// view cannot be toggled.
		if ( this.BolGun )
		{
			((Aim)this.Player.GetComponent(typeof(Aim))).Vision = true;
			((Aim)this.Player.GetComponent(typeof(Aim))).GunVision = false;
			UnityEngine.Debug.Log("VisionPistola");
			this.BolVision = true;
			this.BolGun = false;
			this.Camplayer.fieldOfView = (float) 45;
			this.PistolaVision.SetActive(true);
			this.Pistola.SetActive(false);
		}
		else
		{
			if ( this.BolVision )
			{
				((Aim)this.Player.GetComponent(typeof(Aim))).GunVision = true;
				((Aim)this.Player.GetComponent(typeof(Aim))).Vision = false;
				UnityEngine.Debug.Log("Vision");
				this.BolGun = true;
				this.BolVision = false;
				this.Camplayer.fieldOfView = (float) 66;
				this.Pistola.SetActive(true);
				this.PistolaVision.SetActive(false);
			}
		}
	}

	public virtual void FireOneShot()
	{
		// Update only calls this when Clips is above zero, so Clips is decremented without its own
		// check.
		if ( !this.recargando && !this.delayBull )
		{
			this.StartCoroutine(this.Delayshoot());
			ShotgunJS.Clips--;
			this.disparando = true;
			this.m_LastFrameShot = UnityEngine.Time.frameCount;
			RaycastHit hit = default(RaycastHit);
			// Each of the three rays is handled on its own, so one enemy struck by all three gets
			// three messages, e.g. 3 × 100 = 300 for body hits.
			if ( UnityEngine.Physics.Raycast(this.Pivote.position, this.Pivote.forward, out hit, (float) this.DistShoot) )
			{
				UnityEngine.Debug.DrawRay(this.Pivote.position, this.Pivote.forward * this.DistShoot, UnityEngine.Color.yellow);
				if ( (string)hit.transform.tag == "Enemy" )
				{
					hit.transform.SendMessage("ShootgunDMG", this.dmg);
					UnityEngine.Object.Instantiate(this.Blood, hit.point, UnityEngine.Quaternion.identity);
				}
				else
				{
					// Any hit that is neither body nor head gets sparks; head hits fall through to
					// the next test instead.
					if ( (string)hit.transform.tag != "Enemy" && (string)hit.transform.tag != "Enemy_Head" )
					{
						UnityEngine.Object.Instantiate(this.Sparks, hit.point, UnityEngine.Quaternion.identity);
					}
				}
				if ( (string)hit.transform.tag == "Enemy_Head" )
				{
					hit.transform.SendMessage("ShootgunDMG", this.dmgHead);
					UnityEngine.Object.Instantiate(this.Blood, hit.point, UnityEngine.Quaternion.identity);
				}
			}
			if ( UnityEngine.Physics.Raycast(this.Pivote.position, this.Angulo_2.forward * this.DistShoot, out hit, (float) this.DistShoot) )
			{
				UnityEngine.Debug.DrawRay(this.Pivote.position, this.Angulo_2.forward * this.DistShoot, UnityEngine.Color.yellow);
				if ( (string)hit.transform.tag == "Enemy" )
				{
					hit.transform.SendMessage("ShootgunDMG", this.dmg);
					UnityEngine.Object.Instantiate(this.Blood, hit.point, UnityEngine.Quaternion.identity);
				}
				else
				{
					if ( (string)hit.transform.tag != "Enemy" && (string)hit.transform.tag != "Enemy_Head" )
					{
						UnityEngine.Object.Instantiate(this.Sparks, hit.point, UnityEngine.Quaternion.identity);
					}
				}
				if ( (string)hit.transform.tag == "Enemy_Head" )
				{
					hit.transform.SendMessage("ShootgunDMG", this.dmgHead);
					UnityEngine.Object.Instantiate(this.Blood, hit.point, UnityEngine.Quaternion.identity);
				}
			}
			if ( UnityEngine.Physics.Raycast(this.Pivote.position, this.Angulo_1.forward * this.DistShoot, out hit, (float) this.DistShoot) )
			{
				UnityEngine.Debug.DrawRay(this.Pivote.position, this.Angulo_2.forward * this.DistShoot, UnityEngine.Color.yellow);
				if ( (string)hit.transform.tag == "Enemy" )
				{
					hit.transform.SendMessage("ShootgunDMG", this.dmg);
					UnityEngine.Object.Instantiate(this.Blood, hit.point, UnityEngine.Quaternion.identity);
				}
				else
				{
					if ( (string)hit.transform.tag != "Enemy" && (string)hit.transform.tag != "Enemy_Head" )
					{
						UnityEngine.Object.Instantiate(this.Sparks, hit.point, UnityEngine.Quaternion.identity);
					}
				}
				if ( (string)hit.transform.tag == "Enemy_Head" )
				{
					hit.transform.SendMessage("ShootgunDMG", this.dmgHead);
					UnityEngine.Object.Instantiate(this.Blood, hit.point, UnityEngine.Quaternion.identity);
				}
			}
			this.GetComponent<Animation>()["Shootgun_Shoot"].wrapMode = UnityEngine.WrapMode.Once;
			((AudioSource)this.GetComponent<AudioSource>()).clip = this.ShootOne;
			((AudioSource)this.GetComponent<AudioSource>()).loop = false;
			((AudioSource)this.GetComponent<AudioSource>()).Play();
			((Animation)this.GetComponent<Animation>()).Play("Shootgun_Shoot");
			// Full alpha marks the fire button as active; StopFire dims it back to 0.3.
			Color fireColor = this.Fire.color;
			fireColor.a = (float) 1;
			this.Fire.color = fireColor;
		}
	}

	public virtual void LateUpdate()
	{
		if ( this.BolGun && ((bool) this.muzzleFlash) )
		{
			if ( this.m_LastFrameShot == UnityEngine.Time.frameCount )
			{
				// Random.value lies in 0 to 1, giving a random 0–360 degree spin around the down
				// axis so each flash looks different.
				this.muzzleFlash.transform.localRotation = UnityEngine.Quaternion.AngleAxis(UnityEngine.Random.value * 360, UnityEngine.Vector3.down);
				this.muzzleFlash.enabled = true;
			}
			if ( this.m_LastFrameShot != UnityEngine.Time.frameCount )
			{
				this.muzzleFlash.enabled = false;
			}
		}
		if ( this.BolVision && ((bool) this.muzzleFlashV) )
		{
			if ( this.m_LastFrameShot == UnityEngine.Time.frameCount )
			{
				this.muzzleFlashV.transform.localRotation = UnityEngine.Quaternion.AngleAxis(UnityEngine.Random.value * 360, UnityEngine.Vector3.down);
				this.muzzleFlashV.enabled = true;
			}
			if ( this.m_LastFrameShot != UnityEngine.Time.frameCount )
			{
				this.muzzleFlashV.enabled = false;
			}
		}
		// Both flashes are cleared on every other frame, including the one of the inactive view,
		// so switching view mid-shot leaves nothing lit.
		if ( this.m_LastFrameShot != UnityEngine.Time.frameCount )
		{
			if ( (bool) this.muzzleFlash ) this.muzzleFlash.enabled = false;
			if ( (bool) this.muzzleFlashV ) this.muzzleFlashV.enabled = false;
		}
		return;
	}

	/// <summary>
	/// Used by the automatic-fire path in Update: one forward ray after the delay, sending Damage
	/// rather than ShootgunDMG and spawning no effects.
	/// </summary>
	public virtual IEnumerator DelayedShot(float delay)
	{
		yield return new WaitForSeconds(delay);
		RaycastHit hit = default(RaycastHit);
		if ( UnityEngine.Physics.Raycast(this.Pivote.position, this.Pivote.forward, out hit, (float) this.DistShoot) )
		{
			UnityEngine.Debug.DrawRay(this.Pivote.position, this.Pivote.forward * this.DistShoot, UnityEngine.Color.yellow);
			if ( (string)hit.transform.tag == "Enemy" )
			{
				hit.transform.SendMessage("Damage", this.dmg);
			}
			if ( (string)hit.transform.tag == "Enemy_Head" )
			{
				hit.transform.SendMessage("Damage", this.dmgHead);
			}
		}
		// Marking the frame lets LateUpdate light the muzzle flash for this shot.
		this.m_LastFrameShot = UnityEngine.Time.frameCount;
		ShotgunJS.Clips--;
		this.StopCoroutine("DelayedShot");
	}

	public virtual IEnumerator MachineOn()
	{
		yield return new WaitForSeconds((float) 0.5f);
		// Automatic fire is switched on after 0.5 seconds only if machineoff was not set in the
		// meantime.
		if ( !this.machineoff )
		{
			this.Onmachine = true;
		}
	}

	public virtual IEnumerator audioreload()
	{
		this.reloadsound = true;
		yield return new WaitForSeconds((float) 2.6f);
		this.reloadsound = false;
	}

	public virtual IEnumerator ReloadGun()
	{
		// Reserve above capacity: fill the magazine fully, e.g. Clips 3 gives ClipsLeft 5, Clips
		// becomes 8 and the reserve drops by 5.
		if ( this.Bullets > this.ClipsMaximos && ShotgunJS.Clips < this.ClipsMaximos )
		{
			this.GetComponent<Animation>()["Reload_Shotgun"].wrapMode = UnityEngine.WrapMode.PingPong;
			this.recargando = true;
			((AudioSource)this.GetComponent<AudioSource>()).clip = this.ReloadClip;
			((AudioSource)this.GetComponent<AudioSource>()).Pause();
			((AudioSource)this.GetComponent<AudioSource>()).loop = false;
			((AudioSource)this.GetComponent<AudioSource>()).Play();
			this.ClipsLeft = this.ClipsMaximos - ShotgunJS.Clips;
			((Animation)this.GetComponent<Animation>()).CrossFade("Reload_Shotgun");
			this.StartCoroutine(this.audioreload());
			ShotgunJS.Clips = ShotgunJS.Clips + this.ClipsLeft;
			Manage.Balas_Shootgun = Manage.Balas_Shootgun - this.ClipsLeft;
			// The second test below runs after this wait; by then Clips is normally back at
			// ClipsMaximos, so it fails unless shells were spent meanwhile.
			yield return new WaitForSeconds((float) 2f);
			this.recargando = false;
			((Animation)this.GetComponent<Animation>()).CrossFade("Reload");
		}
		// Reserve between 1 and capacity: take what is needed or whatever is left.
		if ( this.Bullets <= this.ClipsMaximos && this.Bullets > 0 && ShotgunJS.Clips < this.ClipsMaximos )
		{
			this.recargando = true;
			((AudioSource)this.GetComponent<AudioSource>()).clip = this.ReloadClip;
			((AudioSource)this.GetComponent<AudioSource>()).Pause();
			((AudioSource)this.GetComponent<AudioSource>()).loop = false;
			((AudioSource)this.GetComponent<AudioSource>()).Play();
			this.ClipsLeft = this.ClipsMaximos - ShotgunJS.Clips;
			((Animation)this.GetComponent<Animation>()).CrossFade("Reload");
			this.StartCoroutine(this.audioreload());
			if ( Manage.Balas_Shootgun >= this.ClipsLeft )
			{
				ShotgunJS.Clips = ShotgunJS.Clips + this.ClipsLeft;
				Manage.Balas_Shootgun = Manage.Balas_Shootgun - this.ClipsLeft;
			}
			else if ( Manage.Balas_Shootgun < this.ClipsLeft )
			{
				ShotgunJS.Clips = ShotgunJS.Clips + Manage.Balas_Shootgun;
				Manage.Balas_Shootgun = Manage.Balas_Shootgun - Manage.Balas_Shootgun;
			}
			yield return new WaitForSeconds((float) 1.5f);
			this.recargando = false;
		}
		if ( this.Bullets <= 0 )
		{
			UnityEngine.Debug.Log("Nobalas");
		}
	}

	public virtual IEnumerator StopFire()
	{
		// Waits one length of the Shoot clip before clearing the firing state.
		yield return new WaitForSeconds((float) this.GetComponent<Animation>()["Shoot"].length);
		this.GetComponent<Animation>()["Shoot"].wrapMode = UnityEngine.WrapMode.Once;
		Color fireColor = this.Fire.color;
		fireColor.a = (float) 0.3f;
		this.Fire.color = fireColor;
		this.disparando = false;
		// Also ends automatic fire started through MachineOn.
		this.Onmachine = false;
	}

	public virtual void Start()
	{
		// Resets the shared magazine to full whenever any instance starts.
		ShotgunJS.Clips = this.ClipsMaximos;
		this.Player = this.transform.root.gameObject;
		this.BolGun = true;
		this.PistolaVision.SetActive(false);
		this.bullet = (GameObject) UnityEngine.Resources.Load("Bullet_M16");
		this.GetComponent<Animation>()["Shoot"].speed = (float) 0.5f;
		this.GetComponent<Animation>()["Gun_Walk"].speed = (float) 1.1f;
		this.GetComponent<Animation>()["Reload"].speed = (float) 2.6f;
		this.GetComponent<Animation>()["Reload_Shotgun"].speed = (float) 1.6f;
		this.GetComponent<Animation>()["Reload_Shotgun"].wrapMode = UnityEngine.WrapMode.PingPong;
		this.GetComponent<Animation>()["Shootgun_Shoot"].speed = (float) 1.8f;
		this.Fire = (GUITexture) this.GetComponent(typeof(GUITexture));
		this.Endphase = (GUITexture) this.GetComponent(typeof(GUITexture));
		this.EndPhaseR = (GUITexture) this.GetComponent(typeof(GUITexture));
		// The Find calls need scene objects with exactly these names holding a GUITexture; they
		// override the GetComponent results above.
		this.Joy = GameObject.Find("LeftTouchPad").GetComponent<GUITexture>();
		this.Fire = GameObject.Find("FireButton").GetComponent<GUITexture>();
		this.ReloadButt = (GUITexture) this.GetComponent(typeof(GUITexture));
		this.ReloadButt = GameObject.Find("ReloadButton").GetComponent<GUITexture>();
		this.Endphase = GameObject.Find("EndPhaseleft").GetComponent<GUITexture>();
		this.EndPhaseR = GameObject.Find("EndPhaseRigth").GetComponent<GUITexture>();
		this.AimButton = (GUITexture) this.GetComponent(typeof(GUITexture));
		this.AimButton = GameObject.Find("AimButton").GetComponent<GUITexture>();

		Rect inset = this.Endphase.pixelInset;
		// Width minus width is 0, so this panel spans the left half of the screen from the bottom
		// edge at full height.
		inset.x = (float) (UnityEngine.Screen.width - UnityEngine.Screen.width);
		this.Endphase.pixelInset = inset;
		inset = this.Endphase.pixelInset;
		inset.y = (float) (UnityEngine.Screen.height * 0 / 100);
		this.Endphase.pixelInset = inset;
		inset = this.Endphase.pixelInset;
		inset.width = (float) (UnityEngine.Screen.width / 2);
		this.Endphase.pixelInset = inset;
		inset = this.Endphase.pixelInset;
		inset.height = (float) UnityEngine.Screen.height;
		this.Endphase.pixelInset = inset;

		inset = this.EndPhaseR.pixelInset;
		// The right-half panel; ending a touch over it triggers StopFire in Update.
		inset.x = (float) (UnityEngine.Screen.width / 2);
		this.EndPhaseR.pixelInset = inset;
		inset = this.EndPhaseR.pixelInset;
		inset.y = (float) (UnityEngine.Screen.height * 0 / 100);
		this.EndPhaseR.pixelInset = inset;
		inset = this.EndPhaseR.pixelInset;
		inset.width = (float) (UnityEngine.Screen.width / 2);
		this.EndPhaseR.pixelInset = inset;
		inset = this.EndPhaseR.pixelInset;
		inset.height = (float) UnityEngine.Screen.height;
		this.EndPhaseR.pixelInset = inset;

		inset = this.Fire.pixelInset;
		// Integer maths before the float cast: on 1280×720 the button sits at x 908, y 180 and is
		// 128 pixels square, its height also taken from the width.
		inset.x = (float) (UnityEngine.Screen.width * 71 / 100);
		this.Fire.pixelInset = inset;
		inset = this.Fire.pixelInset;
		inset.y = (float) (UnityEngine.Screen.height * 25 / 100);
		this.Fire.pixelInset = inset;
		inset = this.Fire.pixelInset;
		inset.width = (float) (UnityEngine.Screen.width * 10 / 100);
		this.Fire.pixelInset = inset;
		inset = this.Fire.pixelInset;
		inset.height = (float) (UnityEngine.Screen.width * 10 / 100);
		this.Fire.pixelInset = inset;

		inset = this.ReloadButt.pixelInset;
		inset.x = (float) (UnityEngine.Screen.width * 90 / 100);
		this.ReloadButt.pixelInset = inset;
		inset = this.ReloadButt.pixelInset;
		inset.y = (float) (UnityEngine.Screen.height * 28 / 100);
		this.ReloadButt.pixelInset = inset;
		inset = this.ReloadButt.pixelInset;
		inset.width = (float) (UnityEngine.Screen.width * 7 / 100);
		this.ReloadButt.pixelInset = inset;
		inset = this.ReloadButt.pixelInset;
		inset.height = (float) (UnityEngine.Screen.width * 7 / 100);
		this.ReloadButt.pixelInset = inset;
		Color buttonColor = this.ReloadButt.color;
		// Reload button is drawn at 40% alpha, the aim button below at 50%.
		buttonColor.a = (float) 0.4f;
		this.ReloadButt.color = buttonColor;

		inset = this.AimButton.pixelInset;
		inset.x = (float) (UnityEngine.Screen.width * 80 / 100);
		this.AimButton.pixelInset = inset;
		inset = this.AimButton.pixelInset;
		inset.y = (float) (UnityEngine.Screen.height * 12 / 100);
		this.AimButton.pixelInset = inset;
		inset = this.AimButton.pixelInset;
		inset.width = (float) (UnityEngine.Screen.width * 7 / 100);
		this.AimButton.pixelInset = inset;
		inset = this.AimButton.pixelInset;
		inset.height = (float) (UnityEngine.Screen.width * 7 / 100);
		this.AimButton.pixelInset = inset;
		buttonColor = this.AimButton.color;
		buttonColor.a = (float) 0.5f;
		this.AimButton.color = buttonColor;

		((Animation)this.GetComponent<Animation>()).CrossFade("Gun_Walk");
		// Gun_Walk is started but frozen at speed 0; Update sets speed 0.5 when the joystick moves
		// and back to 0 when the touch ends.
		this.GetComponent<Animation>()["Gun_Walk"].speed = (float) 0;
		return;
	}

	public virtual void OnGUI()
	{
		if ( this.BolGun )
		{
			// A crosshair square of 10% of screen width, centred by subtracting 5% of width on
			// both axes, e.g. on 1280×720 it is drawn at 576, 296, size 128.
			UnityEngine.GUI.Label(new Rect((float) (UnityEngine.Screen.width / 2 - UnityEngine.Screen.width * 5 / 100), (float) (UnityEngine.Screen.height / 2 - UnityEngine.Screen.width * 5 / 100), (float) (UnityEngine.Screen.width * 10 / 100), (float) (UnityEngine.Screen.width * 10 / 100)), this.Aimtexture);
		}
		return;
	}

	public virtual void Update()
	{
		UnityEngine.Debug.DrawRay(this.Pivote.position, this.Angulo_2.forward * this.DistShoot, UnityEngine.Color.blue);
		UnityEngine.Debug.DrawRay(this.Pivote.position, this.Angulo_1.forward * this.DistShoot, UnityEngine.Color.yellow);
		UnityEngine.Debug.DrawRay(this.Pivote.position, this.Pivote.forward * this.DistShoot, UnityEngine.Color.red);
		// Mirrors the reserve each frame so ReloadGun's tests see the current count.
		this.Bullets = Manage.Balas_Shootgun;
		if ( this.Onmachine )
		{
			if ( ShotgunJS.Clips > 0 )
			{
				// Started by name, once per frame while Onmachine and Clips stay positive, so each
				// frame queues another delayed shot.
				this.StartCoroutine("DelayedShot", (float) 0.08f);
				this.GetComponent<Animation>()["Shoot"].wrapMode = UnityEngine.WrapMode.Loop;
				((Animation)this.GetComponent<Animation>()).Play("Shoot");
				Color fireColor = this.Fire.color;
				fireColor.a = (float) 1.2f;
				this.Fire.color = fireColor;
			}
			else
			{
				if ( ShotgunJS.Clips <= 0 )
				{
					// Onmachine is only cleared if no reload is running; a reload is started
					// either way.
					if ( !this.recargando )
					{
						this.Onmachine = false;
					}
					this.StartCoroutine(this.ReloadGun());
				}
			}
		}
		int i = 0;
		Touch[] touches = Input.touches;
		// Every touch is tested against every button, so one touch can trigger several branches.
		for ( ; i < touches.Length; i++ )
		{
			Touch touch = touches[i];
			if ( touch.phase == UnityEngine.TouchPhase.Began && this.AimButton.HitTest(touch.position) )
			{
				this.Vision();
			}
			if ( touch.phase == UnityEngine.TouchPhase.Began && this.Fire.HitTest(touch.position) )
			{
				if ( !this.recargando )
				{
					if ( ShotgunJS.Clips > 0 )
					{
						this.FireOneShot();
					}
					else
					{
						if ( ShotgunJS.Clips <= 0 && !this.recargando )
						{
							this.StartCoroutine(this.ReloadGun());
						}
					}
				}
			}
			else
			{
				// Reached by any touch that is not a Began touch on Fire, so ending a touch over
				// the right half stops firing.
				if ( touch.phase == UnityEngine.TouchPhase.Ended && this.EndPhaseR.HitTest(touch.position) )
				{
					this.StartCoroutine(this.StopFire());
				}
			}
			// disparando is set by FireOneShot and cleared only by StopFire, so walking animation
			// cannot resume between the two.
			if ( touch.phase == UnityEngine.TouchPhase.Moved && this.Joy.HitTest(touch.position) && !this.disparando )
			{
				if ( !((Animation)this.GetComponent<Animation>()).IsPlaying("Shootgun_Shoot") && !this.recargando )
				{
					this.GetComponent<Animation>()["Gun_Walk"].speed = (float) 0.5f;
					((Animation)this.GetComponent<Animation>()).CrossFade("Gun_Walk");
				}
			}
			else
			{
				// Any cancelled touch freezes the walk animation, wherever it was.
				if ( touch.phase == UnityEngine.TouchPhase.Ended && this.Endphase.HitTest(touch.position) || touch.phase == UnityEngine.TouchPhase.Canceled )
				{
					this.GetComponent<Animation>()["Gun_Walk"].speed = (float) 0;
				}
			}
			// Blocked while recargando so a second reload cannot overlap the running one.
			if ( touch.phase == UnityEngine.TouchPhase.Began && this.ReloadButt.HitTest(touch.position) && !this.recargando )
			{
				this.StartCoroutine(this.ReloadGun());
			}
		}
		return;
	}

	public virtual void Main()
	{
	}

}
