/*
 * Runs a touch-controlled rifle. At startup it lays out the on-screen buttons. Each Update then
 * reads touches to switch between a hip view and an aimed view, fire, walk and reload. A tap fires
 * one raycast shot and starts MachineOn; if no touch has ended on the right half of the screen
 * within 0.2 s, automatic fire starts, and Update feeds it a delayed raycast shot every frame
 * until that release or an empty magazine. The magazine count is the static Clips and the reserve
 * is Manage.Balas_m16, which Update copies into Bullets and ReloadGun draws from, while LateUpdate
 * shows a muzzle flash only on the frame a shot was recorded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Collections;

[System.Serializable]
public class M_16 : MonoBehaviour
{

	//Rifle
	public Transform muzzleTransform;

	private GameObject bullet;
	private GameObject instantiatedBullet;
	private Quaternion bulletRotation = new Quaternion(.7f, 0f, 0f, .7f);

	public Camera Camplayer;

	public GameObject PistolaVision;
	public GameObject Pistola;
	public GameObject Player;

	public bool BolVision;
	public bool BolGun = false;

	public GUITexture AimButton;

	public Renderer muzzleFlashV;

	public GUITexture BloodGUI;
	public GameObject Blood;
	public GameObject Sparks;

	//BALAS
	private Manage manager;

	public AnimationClip Gun_Walk;
	public AnimationClip Shoot;
	public AnimationClip Reload;

	public Rect touchZone;

	public GUITexture Fire;
	public GUITexture ReloadButt;

	public bool caminando;

	public GUITexture Joy;

	public bool disparando;

	public GUITexture Endphase;
	public GUITexture EndPhaseR;

	/// <summary>
	/// Copy of the reserve Manage.Balas_m16, refreshed at the top of every Update; ReloadGun
	/// compares it with ClipsMaximos to choose how to refill.
	/// </summary>
	public int Bullets;
	/// <summary>
	/// Rounds in the magazine; static, so every M_16 instance shares one count, set full in Start
	/// and lowered by one for each shot.
	/// </summary>
	public static int Clips;
	/// <summary>
	/// Rounds missing from the magazine when the last reload began, e.g. 33 - 10 = 23.
	/// </summary>
	public int ClipsLeft;

	/// <summary>
	/// Magazine capacity, used both for the starting count and as the refill target.
	/// </summary>
	int ClipsMaximos = 33;

	public bool recargando;
	public bool reloadsound;
	public bool canfire;

	public AudioClip ShootOne;
	public AudioClip ShootMachine;
	public AudioClip ReloadClip;


	public Texture2D Aimtexture;

	//rifle
	public bool Onmachine;
	/// <summary>
	/// True for 0.4 s after a single shot; FireOneShot ignores taps while it is set.
	/// </summary>
	public bool delayBull;
	/// <summary>
	/// Set when a touch ends on the right half of the screen; MachineOn reads it after its 0.2 s
	/// wait, so a short tap stays a single shot.
	/// </summary>
	public bool machineoff;

	public Renderer muzzleFlash;
	/// <summary>
	/// Frame of the latest shot; LateUpdate compares it with Time.frameCount so the flash lasts
	/// that one frame, and -1 means no shot yet.
	/// </summary>
	public int m_LastFrameShot = -1;

	/// <summary>
	/// Raycast range in world units for both single and automatic shots.
	/// </summary>
	private int DistShoot = 20;

	/// <summary>
	/// Damage sent to colliders tagged "Enemy"; the head value goes to "Enemy_Head".
	/// </summary>
	private int dmg = 45;
	private int dmgHead = 70;

	public Transform Pivote;

	public virtual void  OnEnable ()
	{
		// Each enable resets to the hip view with FOV 66 and clears any reload in progress; Player
		// is looked up here as well as in Start because Unity calls OnEnable before Start.
		PistolaVision.SetActive(false);
		Pistola.SetActive(true);
		recargando = false;

		Player = transform.root.gameObject;
		Player.GetComponent<Aim> ().GunVision = true;
		Player.GetComponent<Aim> ().Vision = false;
		Camplayer.fieldOfView = 66;
		Debug.Log("Enabked");
		BolGun = true;
		PistolaVision.SetActive(false);
	}

	//RIFLE
	public virtual IEnumerator  Delayshoot ()
	{
		// Cooldown window between single shots, cleared after 0.4 s.
		delayBull = true;
		yield return new WaitForSeconds(0.4f);
		delayBull = false;
	}


	//Cambio de visión
	public virtual void  Vision ()
	{
		// Hip view (BolGun, FOV 66, Pistola shown) and aimed view (BolVision, FOV 45,
		// PistolaVision shown) swap each call, and the player's Aim component is told which is
		// active; with neither flag set nothing changes.
		if (BolGun) {
			Player.GetComponent<Aim>().Vision = true;
			Player.GetComponent<Aim>().GunVision = false;
			Debug.Log("VisionPistola");
			BolVision = true;
			BolGun = false;
			Camplayer.fieldOfView = 45;
			PistolaVision.SetActive(true);
			Pistola.SetActive(false);

		} else {
		
			if (BolVision) {
				Player.GetComponent<Aim>().GunVision = true;
				Player.GetComponent<Aim>().Vision = false;
				Debug.Log("Vision");
				BolGun = true;
				BolVision = false;
				Camplayer.fieldOfView = 66;
				Pistola.SetActive(true);
				PistolaVision.SetActive(false);
			
			}
		}
	}

	//Dispara una unica bala
	public virtual void  FireOneShot ()
	{
			// A tap spends one round, starts the cooldown and the 0.2 s MachineOn timer, and
			// records the frame for the muzzle flash.
			if (!delayBull) {

				StartCoroutine(Delayshoot());
				StartCoroutine(MachineOn());
				Clips--;
				disparando = true;
				m_LastFrameShot = Time.frameCount;
				RaycastHit hit = new RaycastHit ();
				// A miss within the 20-unit range spawns no effect and sends no damage.
				if (Physics.Raycast (Pivote.position, Pivote.forward, out hit, DistShoot)) {
					Debug.DrawRay (Pivote.position, Pivote.forward * DistShoot, Color.yellow);

					// The tag decides the result: "Enemy" takes 45 through a Damage message and
					// "Enemy_Head" takes 70, both with blood, while any other collider gets
					// sparks.
					if (hit.transform.tag == "Enemy") {
						hit.transform.SendMessage ("Damage", dmg);
						Instantiate (Blood, hit.point, Quaternion.identity);

					} else 
						if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head") {
							Instantiate (Sparks, hit.point, Quaternion.identity);
						}

					if (hit.transform.tag == "Enemy_Head") {
						hit.transform.SendMessage ("Damage", dmgHead);
						Instantiate (Blood, hit.point, Quaternion.identity);
					}
				}

				// Shoot plays once here; Update switches it to looping only while automatic fire
				// runs.
				GetComponent<Animation>() ["Shoot"].wrapMode = WrapMode.Once;
				GetComponent<AudioSource>().clip = ShootOne;
				GetComponent<AudioSource>().Pause();
				GetComponent<AudioSource>().loop = false;
				GetComponent<AudioSource>().Play();
				GetComponent<Animation>().Play("Shoot");
				float alpha;
				// Raises the fire button's alpha to show it pressed; StopFire sets it back to 0.3.
				alpha = 1.2f;
				Color c = Fire.color;
				c.a = alpha;
				alpha = c.a;
				Fire.color = c;
		}
	}
	//Pones el fogonaso
	public virtual void  LateUpdate ()
	{
		// The flash for the current view gets a random spin about the down axis and is enabled
		// only on the frame the shot was recorded.
		if (BolGun) {
		if (muzzleFlash) {
			if (m_LastFrameShot == Time.frameCount) {
				muzzleFlash.transform.localRotation = Quaternion.AngleAxis (UnityEngine.Random.value * 360f, Vector3.down);
				muzzleFlash.enabled = true;
			}
			if (m_LastFrameShot != Time.frameCount)
				muzzleFlash.enabled = false;
		}
		}
		if (BolVision) {
		if (muzzleFlashV) {
			if (m_LastFrameShot == Time.frameCount) {
				muzzleFlashV.transform.localRotation = Quaternion.AngleAxis (UnityEngine.Random.value * 360f, Vector3.down);
				muzzleFlashV.enabled = true;
			}
			if (m_LastFrameShot != Time.frameCount)
				muzzleFlashV.enabled = false;
		}
		
		}
		
		// On every other frame both flashes are hidden, which also clears one left on by the other
		// view after a switch.
		if (m_LastFrameShot != Time.frameCount) {
			if (muzzleFlash) muzzleFlash.enabled = false;
			if (muzzleFlashV) muzzleFlashV.enabled = false;
			
		}
	}

	//SHOTS MAQUINE GUN
	public virtual IEnumerator  DelayedShot (float delay)
	{
		// One automatic round, started by Update every frame while Onmachine is set and Clips is
		// above zero, so at 60 frames per second about five are waiting at once; each repeats
		// FireOneShot's raycast and tag rules, then records the frame and spends a round.
		yield return new WaitForSeconds(delay);

		RaycastHit hit = new RaycastHit ();
		if (Physics.Raycast (Pivote.position, Pivote.forward, out hit, DistShoot)) {
			Debug.DrawRay (Pivote.position, Pivote.forward * DistShoot, Color.yellow);

			if (hit.transform.tag == "Enemy") {
				hit.transform.SendMessage ("Damage", dmg);
				Instantiate (Blood, hit.point, Quaternion.identity);

			} else if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head") {
				Instantiate (Sparks, hit.point, Quaternion.identity);
			}

			if (hit.transform.tag == "Enemy_Head") {
				hit.transform.SendMessage ("Damage", dmgHead);

				Instantiate (Blood, hit.point, Quaternion.identity);
			}

		}

		m_LastFrameShot = Time.frameCount;

		Clips--;
		StopCoroutine("DelayedShot");
	}

	//Activa el onmachineOn
	public virtual IEnumerator  MachineOn ()
	{
		// Automatic fire turns on only if machineoff is still false after 0.2 s, that is, no
		// release was seen on the right half of the screen in that time.
		yield return new WaitForSeconds(0.2f);
		if (!machineoff) {
			Onmachine = true;
		}
		
	}

	public virtual IEnumerator  audioreload ()
	{
		// Keeps reloadsound true for 0.6 s; Update starts ReloadClip while the flag is set.
		GetComponent<AudioSource>().pitch = 1;
		reloadsound = true;
		yield return new WaitForSeconds(0.6f);
		reloadsound = false;
	}

	//Recarga las balas
	public virtual IEnumerator  ReloadGun ()
	{
		// Large reserve case: more than 33 rounds in reserve and a magazine not full, so the
		// magazine is topped up to 33 and the same count is taken from Manage.Balas_m16;
		// recargando blocks firing and walking for the 1.5 s animation.
		if (Bullets > ClipsMaximos && Clips < ClipsMaximos) {
			recargando = true;
			ClipsLeft = ClipsMaximos - Clips;
			GetComponent<Animation> ().Play ("Reload");
			StartCoroutine (audioreload ());
			Clips += ClipsLeft;
			Manage.Balas_m16 -= ClipsLeft;
			yield return new WaitForSeconds(1.5f);
			recargando = false;
		}
		// Small reserve case, 1 to 33 rounds: e.g. Clips 10 and reserve 15 give 23 missing, only
		// 15 exist, so Clips becomes 25 and the reserve 0; after the first case Clips is 33, so
		// this block does not also run.
		if (Bullets <= ClipsMaximos && Bullets > 0 && Clips < ClipsMaximos) {
			recargando = true;
			ClipsLeft = ClipsMaximos - Clips;
			GetComponent<Animation>().Play("Reload");
			StartCoroutine(audioreload());

			if (Manage.Balas_m16 >= ClipsLeft) {
				Clips += ClipsLeft;
				Manage.Balas_m16 -= ClipsLeft;
			}
			else if (Manage.Balas_m16 < ClipsLeft) {
				Clips += Manage.Balas_m16;
				Manage.Balas_m16 -= Manage.Balas_m16;
			
			}
			yield return new WaitForSeconds(1.5f);
			recargando = false;
		}
			

		// An empty reserve only logs, leaving Clips unchanged.
		if (Bullets <= 0) {
			Debug.Log("Nobalas");
		
		}
	}
	//Corta el fuego
	public virtual IEnumerator  StopFire ()
	{
		// Waits one Shoot clip length so the last shot animation finishes, then ends automatic
		// fire, dims the fire button and restores normal pitch.
		yield return new WaitForSeconds(GetComponent<Animation>()["Shoot"].length);
		GetComponent<Animation>() ["Shoot"].wrapMode = WrapMode.Once;
		float alpha;
		alpha = 0.3f;
		Color c = Fire.color;
		c.a = alpha;
		alpha = c.a;
		Fire.color = c;
		disparando = false;
		Onmachine = false;
		GetComponent<AudioSource>().pitch = 1.0f;;
		
		
	}

	public virtual void  Start ()
	{
		Clips = ClipsMaximos;
		Player = transform.root.gameObject;
		BolGun = true;
		PistolaVision.SetActive(false);
		bullet = (GameObject)Resources.Load("Bullet_M16");

		GetComponent<Animation>() ["Shoot"].speed = 2.2f;
		GetComponent<Animation>() ["Gun_Walk"].speed = 1.1f;
		Fire = (GUITexture)GetComponent(typeof(GUITexture));
		Endphase = (GUITexture)GetComponent(typeof(GUITexture));
		EndPhaseR = (GUITexture)GetComponent(typeof(GUITexture));
		// HUD buttons are found by object name; if one is missing, Find returns null and
		// GetComponent throws.
		Joy = GameObject.Find("LeftTouchPad").GetComponent<GUITexture>();
		Fire = GameObject.Find("FireButton").GetComponent<GUITexture>();
		ReloadButt = (GUITexture)GetComponent(typeof(GUITexture));
		ReloadButt = GameObject.Find("ReloadButton").GetComponent<GUITexture>();
		
		Endphase = GameObject.Find("EndPhaseleft").GetComponent<GUITexture>();
		EndPhaseR = GameObject.Find("EndPhaseRigth").GetComponent<GUITexture>();
		AimButton = (GUITexture)GetComponent(typeof(GUITexture));
		AimButton = GameObject.Find("AimButton").GetComponent<GUITexture>();

		Rect inset;

		// Endphase covers the left half of the screen and EndPhaseR the right half; touches ending
		// there stop walking and stop firing respectively.
		inset = Endphase.pixelInset;
		inset.x = Screen.width - Screen.width;
		inset.y = Screen.height * 0 / 100;
		inset.width = Screen.width / 2;
		inset.height = Screen.height;
		Endphase.pixelInset = inset;

		inset = EndPhaseR.pixelInset;
		inset.x = Screen.width / 2;
		inset.y = Screen.height * 0 / 100;
		inset.width = Screen.width / 2;
		inset.height = Screen.height;
		EndPhaseR.pixelInset = inset;

		// Sizes are integer percentages of the screen, with height also taken from width so
		// buttons stay square; at 1920x1080 the fire button sits at x 1363, y 270 and is 192
		// pixels on each side.
		inset = Fire.pixelInset;
		inset.x = Screen.width * 71 / 100;
		inset.y = Screen.height * 25 / 100;
		inset.width = Screen.width * 10 / 100;
		inset.height = Screen.width * 10 / 100;
		Fire.pixelInset = inset;
		
		
		//RELOAD
		
		inset = ReloadButt.pixelInset;
		inset.x = Screen.width * 90 / 100;
		inset.y = Screen.height * 28 / 100;
		inset.width = Screen.width * 7 / 100;
		inset.height = Screen.width * 7 / 100;
		ReloadButt.pixelInset = inset;
		float alpha1;
		
		alpha1 = 0.4f;
		Color r1 = ReloadButt.color;
		r1.a = alpha1;
		alpha1 = r1.a;
		ReloadButt.color= r1;

		//AIMBUTTON
		inset = AimButton.pixelInset;
		inset.x = Screen.width * 80 / 100;
		inset.y = Screen.height * 12 / 100;
		inset.width = Screen.width * 7 / 100;
		inset.height = Screen.width * 7 / 100;
		AimButton.pixelInset = inset;
		float alphaAimBu;
		
		alphaAimBu = 0.5f;
		Color rAimBu = AimButton.color;
		rAimBu.a = alphaAimBu;
		alphaAimBu = rAimBu.a;
		AimButton.color= rAimBu;
		
		// Walk animation starts frozen at speed 0; Update raises it to 0.5 while the joystick
		// moves.
		GetComponent<Animation>().CrossFade ("Gun_Walk");
		GetComponent<Animation>() ["Gun_Walk"].speed = 0;
	}
	//Crosshair
	public virtual void  OnGUI ()
	{
		// Crosshair is a square 7% of screen width centred on the screen, drawn only in hip view.
		if (BolGun)
			GUI.Label(new Rect(Screen.width / 2 - Screen.width * 3.5f / 100, Screen.height / 2 - Screen.width * 3.5f / 100, Screen.width * 7 / 100, Screen.width * 7 / 100), Aimtexture);
	}
	
	public virtual void  Update ()
	{
		Debug.DrawRay (Pivote.position, Pivote.forward * DistShoot, Color.yellow);

		Bullets = Manage.Balas_m16;
		
		// The reload clip starts once, not again on each frame that reloadsound stays true.
		if (reloadsound == true && (GetComponent<AudioSource>().clip != ReloadClip || !GetComponent<AudioSource>().isPlaying)) {
			GetComponent<AudioSource>().clip = ReloadClip;
			GetComponent<AudioSource>().Pause();
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
			
		}

		// While Onmachine is set, every frame queues a DelayedShot and keeps the looping Shoot
		// animation and ShootMachine sound at pitch 1.2 going; an empty magazine ends it and
		// starts a reload.
		if (Onmachine) {
			if (Clips > 0) {
				StartCoroutine("DelayedShot", 0.08f);
				GetComponent<Animation>() ["Shoot"].wrapMode = WrapMode.Loop;
				// The looping clip starts once and then plays on through the held fire.
				if (GetComponent<AudioSource>().clip != ShootMachine || !GetComponent<AudioSource>().isPlaying) {
					GetComponent<AudioSource>().clip = ShootMachine;
					GetComponent<AudioSource>().Pause();
					GetComponent<AudioSource>().pitch =1.2f;
					GetComponent<AudioSource>().loop = true;
					GetComponent<AudioSource>().Play();
				}
				GetComponent<Animation>().Play("Shoot");
				float alpha;
				alpha = 1.2f;
				Color c = Fire.color;
				c.a = alpha;
				alpha = c.a;
				Fire.color = c;
			}
			else if ( Clips <= 0){
				Onmachine = false;
				StartCoroutine(ReloadGun());
			}
		}
		// Once automatic fire stops, the audio source and animation return to single-shot
		// settings.
		if (!Onmachine) {
			if (GetComponent<AudioSource>().clip == ShootMachine) {
				
				GetComponent<AudioSource>().pitch =1;
				GetComponent<AudioSource>().clip = ShootOne;
				GetComponent<Animation>() ["Shoot"].wrapMode = WrapMode.Once;
				GetComponent<AudioSource>().loop = false;
			
			}
		}
		for (int i = 0; i < Input.touches.Length; i++) {
		
			if (Input.touches [i].phase == TouchPhase.Began && AimButton.HitTest (Input.touches [i].position)){
						Vision();
					}
			// A fire touch fires only when not reloading and rounds remain, and clears machineoff
			// after the shot so that shot's MachineOn can start automatic fire; an empty magazine
			// reloads instead.
			if (Input.touches [i].phase == TouchPhase.Began && Fire.HitTest (Input.touches [i].position)) {
					if (!recargando){
						if(Clips>0){
								FireOneShot ();
								machineoff =false;
						} else if(Clips<=0){
				
							StartCoroutine(ReloadGun());
						}
					}
				
			} else if (Input.touches [i].phase == TouchPhase.Ended && EndPhaseR.HitTest (Input.touches [i].position)) {
			
				StartCoroutine(StopFire());
				StopCoroutine("MachineOn");
				machineoff =true;
			}
			// The walk animation runs while a joystick touch moves, unless shooting is flagged,
			// Shoot is playing or a reload is running.
			if (Input.touches [i].phase == TouchPhase.Moved && Joy.HitTest (Input.touches [i].position) && !disparando) {
				if (!GetComponent<Animation>().IsPlaying("Shoot")) {
					if (!recargando) {
						GetComponent<Animation>() ["Gun_Walk"].speed = 0.5f;
						GetComponent<Animation>().CrossFade ("Gun_Walk");
						caminando = true;
					}
				}
			} else
				if (Input.touches [i].phase == TouchPhase.Ended && Endphase.HitTest (Input.touches [i].position) || Input.touches [i].phase == TouchPhase.Canceled) {
			// && binds before ||, so a touch ending on the left half, or any cancelled touch
			// anywhere, freezes the walk animation.
			GetComponent<Animation>() ["Gun_Walk"].speed = 0;
			caminando = false;
				}
			if (Input.touches [i].phase == TouchPhase.Began && ReloadButt.HitTest (Input.touches [i].position)) {
			
			
				StartCoroutine(ReloadGun());
			}
		}
	}
}
