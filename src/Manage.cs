/*
 * Runs the player-side game state for a touch-screen shooter: health, first-aid kits, gold, ammo,
 * weapon switching, the pause and options menus, and the death and end-of-level screens. Start
 * reads saved progress from PlayerPrefs, finds the HUD textures, weapon objects and dead camera by
 * name in the scene, and sizes the HUD in proportion to the screen, so it must run before Update
 * or OnGUI touch those references. Each frame Update clamps health, copies clip counts from the
 * weapon classes, routes touches to weapon switching or healing, and animates the blood overlay.
 * OnGUI draws whichever screen the flags select, and several of its buttons write the same
 * PlayerPrefs keys as Savegame. Health, gold, reserve ammo and the bleeding flag are static, so
 * other classes read and change them without a reference to this component.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Manage : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Gold count, static so it is shared by every instance; it is saved and loaded under the "Oro"
	/// key.
	/// </summary>
	[System.NonSerialized]
	public static int Oro;

	/// <summary>
	/// Saved flags for owned weapons: Start treats Guns == 1 as owning the M16 and Guns2 == 1 as
	/// owning the shotgun; any other value leaves the matching B_ flag unchanged.
	/// </summary>
	public int Guns2 = 0;
	public int Guns = 0;

	/// <summary>
	/// Aim rotation speed given to the Aim component; the options slider keeps it between 0 and
	/// 250, and it is only saved when above 0.
	/// </summary>
	public float Aimsens = 70;
	public UnityEngine.AudioClip healsound;
	public UnityEngine.AudioClip deadsound;

	/// <summary>
	/// Number of first-aid kits; Cura spends one per heal and never lets it go below zero.
	/// </summary>
	public int FirstAid = 0;
	public bool dead = false;
	public UnityEngine.GUISkin SkinPaused;
	public UnityEngine.GUISkin SkinOptions;
	public UnityEngine.GUISkin Misionfail;
	public UnityEngine.GUISkin Ingame;
	/// <summary>
	/// Screen-state flags read by OnGUI: Onmenu with Paused shows the pause menu, Onmenu with
	/// Optionsbol shows options, and InGame picks the in-game skin.
	/// </summary>
	public bool InGame = false;
	public bool Paused = false;
	public bool Onmenu = false;
	public bool Optionsbol = false;
	private M_16 m_16;
	private Pistola pistolajs;
	private ShotgunJS shotgunjs;
	public bool M_16_bool = false;
	public bool pistol_bool = false;
	public bool Shootgun_bool = false;
	public UnityEngine.Camera Camdead;
	/// <summary>
	/// Health bounds that Update clamps VidaPlayer to on every frame.
	/// </summary>
	const int maximavida = 100;
	const int minvida = 0;
	/// <summary>
	/// Which weapons the player owns; Armas picks its switching cycle from this combination, and
	/// the switch arrow is shown only when a second weapon is owned.
	/// </summary>
	public bool B_Shotgun = false;
	public bool B_Pistola = false;
	public bool B_M_16 = false;
	public bool EndG = false;
	public int Numero_armas = 2;
	/// <summary>
	/// Currently selected weapon as set by Armas: 1 is the pistol, 2 the M16, 3 the shotgun.
	/// </summary>
	public int ArmaSelect = 1;
	/// <summary>
	/// Reserve ammo per weapon, static and saved under matching PlayerPrefs keys; the HUD prints
	/// each as the number after the slash.
	/// </summary>
	[System.NonSerialized]
	public static int Balas_m16 = 200;
	[System.NonSerialized]
	public static int Balas_Gun = 200;
	[System.NonSerialized]
	public static int Balas_Shootgun = 200;
	/// <summary>
	/// Loaded rounds copied each frame from the weapon classes' static Clips fields so OnGUI can
	/// show them.
	/// </summary>
	public int clips_m16 = 0;
	public int clips_pistola = 0;
	public int clips_shootgun = 0;
	public UnityEngine.GameObject PistolaOBJ;
	public UnityEngine.GameObject M_16OBJ;
	public UnityEngine.GameObject ShotgunOBJ;
	public UnityEngine.GUIStyle font_hd;
	/// <summary>
	/// Player health, static so other classes can damage it directly; Update turns a value of 0 or
	/// less into a call to Dead.
	/// </summary>
	[System.NonSerialized]
	static public int VidaPlayer = 100;
	/// <summary>
	/// Alpha the blood overlay is reset to once fading pushes it below zero.
	/// </summary>
	public float Color_base = 0;
	public UnityEngine.GUITexture Firstaid;
	public UnityEngine.GUITexture BloodGUI;
	public UnityEngine.GUITexture Flechita;
	public UnityEngine.Texture2D Cruzroja;
	public UnityEngine.Texture2D Gold2D;
	public UnityEngine.Texture2D bala_Shotgun;
	public UnityEngine.Texture2D bala_Pistola;
	public UnityEngine.Texture2D GUI_Pistola;
	public UnityEngine.Texture2D GUI_Shotgun;
	public UnityEngine.Texture2D GUI_M_16;
	public UnityEngine.Texture2D bala_M_16;
	public UnityEngine.Texture2D Pausa2D;
	/// <summary>
	/// Set through Sangrar to start the blood flash; Update clears it once the overlay alpha passes
	/// 0.7.
	/// </summary>
	[System.NonSerialized]
	static public bool sangrando = false;

	public bool stop = false;

	/// <summary>
	/// Toggles the pause menu: opening hides weapons, touch buttons and HUD arrows, stops player
	/// control and freezes time; closing always comes back with the pistol selected and the other
	/// weapon flags left cleared.
	/// </summary>
	public virtual void Menu()
	{
		if ( !Onmenu )
		{
			Onmenu = true;
			InGame = false;
			M_16_bool = false;
			pistol_bool = false;
			Shootgun_bool = false;
			PistolaOBJ.active = false;
			M_16OBJ.active = false;
			ShotgunOBJ.active = false;
			Paused = true;
			Firstaid.enabled = false;
			Flechita.enabled = false;
			UnityEngine.GameObject.Find("AimButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
			UnityEngine.GameObject.Find("FireButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
			UnityEngine.GameObject.Find("ReloadButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
			UnityEngine.GameObject.Find("Player").GetComponent<FirstPersonControl>().OnEndGame();
			UnityEngine.GameObject.Find("Player").GetComponent<Aim>().Endgame = true;
			// Time is changed only from the expected value, so a timeScale already set elsewhere
			// is not overridden.
			if ( UnityEngine.Time.timeScale == 1 )
				UnityEngine.Time.timeScale = 0;
		}
		else
		{
			if ( Onmenu )
			{
				Onmenu = false;
				// The pistol is restored whatever weapon was active before pausing, so ArmaSelect
				// is reset to 1 to keep Armas' cycle in step.
				ArmaSelect = 1;
				pistol_bool = true;
				PistolaOBJ.active = true;
				Paused = false;
				Firstaid.enabled = true;
				// The switch arrow only makes sense when a second weapon is owned.
				Flechita.enabled = B_M_16 || B_Shotgun;
				UnityEngine.GameObject.Find("AimButton").GetComponent<UnityEngine.GUITexture>().enabled = true;
				UnityEngine.GameObject.Find("FireButton").GetComponent<UnityEngine.GUITexture>().enabled = true;
				UnityEngine.GameObject.Find("ReloadButton").GetComponent<UnityEngine.GUITexture>().enabled = true;
				UnityEngine.GameObject.Find("Player").GetComponent<FirstPersonControl>().OnGame();
				UnityEngine.GameObject.Find("Player").GetComponent<Aim>().Endgame = false;
				InGame = true;
				if ( UnityEngine.Time.timeScale == 0 )
					UnityEngine.Time.timeScale = 1;
			}
		}
	}

	/// <summary>
	/// Freezes play at the end of a level: hides weapons, touch buttons and the heal and switch
	/// icons and stops player control; EndG then hides the HUD in OnGUI.
	/// </summary>
	public virtual void Endgame()
	{
		PistolaOBJ.active = false;
		M_16OBJ.active = false;
		ShotgunOBJ.active = false;
		UnityEngine.GameObject.Find("AimButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
		UnityEngine.GameObject.Find("FireButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
		UnityEngine.GameObject.Find("ReloadButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
		UnityEngine.GameObject.Find("Player").GetComponent<FirstPersonControl>().OnEndGame();
		UnityEngine.GameObject.Find("Player").GetComponent<Aim>().Endgame = true;
		Firstaid.enabled = false;
		Flechita.enabled = false;
		EndG = true;
	}

	/// <summary>
	/// Same shutdown as Endgame, plus it switches to the dead camera and plays the death sound;
	/// setting dead makes OnGUI draw the failure screen and stops Update from calling this again.
	/// </summary>
	public virtual void Dead()
	{
		PistolaOBJ.active = false;
		M_16OBJ.active = false;
		ShotgunOBJ.active = false;
		Camdead.enabled = true;
		GetComponent<UnityEngine.AudioSource>().clip = deadsound;
		GetComponent<UnityEngine.AudioSource>().Play();
		UnityEngine.GameObject.Find("AimButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
		UnityEngine.GameObject.Find("FireButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
		UnityEngine.GameObject.Find("ReloadButton").GetComponent<UnityEngine.GUITexture>().enabled = false;
		UnityEngine.GameObject.Find("Player").GetComponent<FirstPersonControl>().OnEndGame();
		UnityEngine.GameObject.Find("Player").GetComponent<Aim>().Endgame = true;
		Firstaid.enabled = false;
		Flechita.enabled = false;
		dead = true;
	}

	/// <summary>
	/// Writes ammo, kits and gold to PlayerPrefs and flushes them to disk; aim sensitivity and
	/// owned weapons are not written here.
	/// </summary>
	public virtual void Savegame()
	{
		UnityEngine.PlayerPrefs.SetInt("Balas_m16", Balas_m16);
		UnityEngine.PlayerPrefs.SetInt("Balas_Gun", Balas_Gun);
		UnityEngine.PlayerPrefs.SetInt("Balas_Shootgun", Balas_Shootgun);
		UnityEngine.PlayerPrefs.SetInt("FirstAid", FirstAid);
		UnityEngine.PlayerPrefs.SetInt("Oro", Oro);
		UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// Loads saved values only when their keys exist, so a first run keeps the field defaults (200
	/// rounds per weapon).
	/// </summary>
	public virtual void Start()
	{
		// Health is not saved, so every scene load starts at full health.
		VidaPlayer = maximavida;
		if ( UnityEngine.PlayerPrefs.HasKey("Balas_m16") )
			Balas_m16 = UnityEngine.PlayerPrefs.GetInt("Balas_m16");
		if ( UnityEngine.PlayerPrefs.HasKey("Balas_Gun") )
			Balas_Gun = UnityEngine.PlayerPrefs.GetInt("Balas_Gun");
		if ( UnityEngine.PlayerPrefs.HasKey("Balas_Shootgun") )
			Balas_Shootgun = UnityEngine.PlayerPrefs.GetInt("Balas_Shootgun");
		if ( UnityEngine.PlayerPrefs.HasKey("FirstAid") )
			FirstAid = UnityEngine.PlayerPrefs.GetInt("FirstAid");
		if ( UnityEngine.PlayerPrefs.HasKey("Oro") )
			Oro = UnityEngine.PlayerPrefs.GetInt("Oro");
		if ( UnityEngine.PlayerPrefs.HasKey("Aimsens") )
			Aimsens = UnityEngine.PlayerPrefs.GetFloat("Aimsens");
		if ( UnityEngine.PlayerPrefs.HasKey("Guns") )
			Guns = UnityEngine.PlayerPrefs.GetInt("Guns");
		if ( UnityEngine.PlayerPrefs.HasKey("Guns2") )
			Guns2 = UnityEngine.PlayerPrefs.GetInt("Guns2");
		// For example, saved Guns = 1 and Guns2 = 0 give pistol plus M16, and Armas then toggles
		// between those two.
		if ( Guns == 1 )
			B_M_16 = true;
		else
		{
			if ( Guns == 0 )
				B_M_16 = false;
		}
		if ( Guns2 == 1 )
			B_Shotgun = true;
		else
		{
			if ( Guns2 == 0 )
				B_Shotgun = false;
		}
		// Assumes scene objects named Player, CamDead, Gun_A, M16_ani, Shotgun_A, FirstAid,
		// Blood_Screen and Flecha_GUI exist; the fields assigned here replace any set in the
		// inspector.
		UnityEngine.GameObject.Find("Player").GetComponent<Aim>().SpeedRot = Aimsens;
		Camdead = UnityEngine.GameObject.Find("CamDead").GetComponent<UnityEngine.Camera>();
		InGame = true;
		Camdead.enabled = false;
		PistolaOBJ = UnityEngine.GameObject.Find("Gun_A");
		M_16OBJ = UnityEngine.GameObject.Find("M16_ani");
		ShotgunOBJ = UnityEngine.GameObject.Find("Shotgun_A");
		ShotgunOBJ.active = false;
		M_16OBJ.active = false;
		B_Pistola = true;
		pistol_bool = true;
		// HUD font scales with screen width: a 1280-pixel-wide screen gives 1280 * 3 / 100 = 38.4,
		// truncated to 38.
		font_hd.fontSize = (int)(UnityEngine.Screen.width * 3f / 100);
		Firstaid = UnityEngine.GameObject.Find("FirstAid").GetComponent<UnityEngine.GUITexture>();
		BloodGUI = UnityEngine.GameObject.Find("Blood_Screen").GetComponent<UnityEngine.GUITexture>();
		Flechita = UnityEngine.GameObject.Find("Flecha_GUI").GetComponent<UnityEngine.GUITexture>();
		// The blood overlay starts fully transparent and is faded in by Update only while
		// bleeding.
		UnityEngine.Color color = BloodGUI.color;
		color.a = 0;
		BloodGUI.color = color;
		// Each Rect is a struct, so it is read, edited and written back; these steps make the
		// overlay cover the whole screen from 0,0.
		UnityEngine.Rect inset = BloodGUI.pixelInset;
		inset.x = UnityEngine.Screen.width - UnityEngine.Screen.width;
		BloodGUI.pixelInset = inset;
		inset = BloodGUI.pixelInset;
		inset.y = UnityEngine.Screen.height - UnityEngine.Screen.height;
		BloodGUI.pixelInset = inset;
		inset = BloodGUI.pixelInset;
		inset.width = UnityEngine.Screen.width;
		BloodGUI.pixelInset = inset;
		inset = BloodGUI.pixelInset;
		inset.height = UnityEngine.Screen.height;
		BloodGUI.pixelInset = inset;
		// The heal icon sits at 88% of width and 58% of height with a side of 6% of width; on
		// 1280x720 that is x 1126, y 417, size 76.
		inset = Firstaid.pixelInset;
		inset.x = (int)(UnityEngine.Screen.width * 88f / 100);
		Firstaid.pixelInset = inset;
		inset = Firstaid.pixelInset;
		inset.y = (int)(UnityEngine.Screen.height * 58f / 100);
		Firstaid.pixelInset = inset;
		inset = Firstaid.pixelInset;
		inset.width = (int)(UnityEngine.Screen.width * 6f / 100);
		Firstaid.pixelInset = inset;
		inset = Firstaid.pixelInset;
		inset.height = (int)(UnityEngine.Screen.width * 6f / 100);
		Firstaid.pixelInset = inset;
		color = Firstaid.color;
		color.a = 0.5f;
		Firstaid.color = color;
		inset = Flechita.pixelInset;
		inset.x = (int)(UnityEngine.Screen.width * 94f / 100);
		Flechita.pixelInset = inset;
		inset = Flechita.pixelInset;
		inset.y = UnityEngine.Screen.height * 74.5f / 100;
		Flechita.pixelInset = inset;
		inset = Flechita.pixelInset;
		inset.width = UnityEngine.Screen.width * 4.5f / 100;
		Flechita.pixelInset = inset;
		inset = Flechita.pixelInset;
		inset.height = UnityEngine.Screen.width * 4.5f / 100;
		Flechita.pixelInset = inset;
		color = Flechita.color;
		color.a = 0.5f;
		Flechita.color = color;
		// Shows the switch arrow only when the M16 or shotgun is owned; otherwise it is hidden.
		if ( B_M_16 || B_Shotgun )
			Flechita.enabled = true;
		else
		{
			if ( !B_M_16 || !B_Shotgun )
				Flechita.enabled = false;
		}
	}

	/// <summary>
	/// Heals 40 only when a kit is left and health is below 100; a heal from 80 gives 120, which
	/// Update clamps back to 100 next frame.
	/// </summary>
	public virtual void Cura()
	{
		if ( FirstAid > 0 && VidaPlayer < maximavida )
		{
			VidaPlayer = VidaPlayer + 40;
			FirstAid = FirstAid - 1;
			GetComponent<UnityEngine.AudioSource>().clip = healsound;
			GetComponent<UnityEngine.AudioSource>().Play();
		}
	}

	/// <summary>
	/// Cycles the active weapon for the owned set: pistol and M16 toggle between 1 and 2, pistol
	/// and shotgun between 1 and 3, and all three go 1, 2, 3, then back to 1. With only the pistol
	/// no branch matches and nothing changes.
	/// </summary>
	public virtual void Armas()
	{
		if ( B_Pistola && B_M_16 && !B_Shotgun )
		{
			if ( ArmaSelect == 1 )
			{
				ArmaSelect = 2;
				M_16OBJ.active = true;
				PistolaOBJ.active = false;
				M_16_bool = true;
				pistol_bool = false;
			}
			else
			{
				if ( ArmaSelect == 2 )
				{
					ArmaSelect = 1;
					M_16OBJ.active = false;
					PistolaOBJ.active = true;
					M_16_bool = false;
					pistol_bool = true;
				}
			}
		}
		// The three conditions are mutually exclusive, so at most one block runs per call even
		// without else.
		if ( B_Pistola && !B_M_16 && B_Shotgun )
		{
			if ( ArmaSelect == 1 )
			{
				ArmaSelect = 3;
				Shootgun_bool = true;
				ShotgunOBJ.active = true;
				PistolaOBJ.active = false;
				pistol_bool = false;
			}
			else
			{
				if ( ArmaSelect == 3 )
				{
					ArmaSelect = 1;
					ShotgunOBJ.active = false;
					PistolaOBJ.active = true;
					Shootgun_bool = false;
					pistol_bool = true;
				}
			}
		}
		// Each step activates one weapon object and its HUD flag and clears the other two, so only
		// one weapon is ever shown.
		if ( B_Pistola && B_M_16 && B_Shotgun )
		{
			if ( ArmaSelect == 1 )
			{
				ArmaSelect = 2;
				ShotgunOBJ.active = false;
				PistolaOBJ.active = false;
				M_16OBJ.active = true;
				M_16_bool = true;
				pistol_bool = false;
				Shootgun_bool = false;
			}
			else
			{
				if ( ArmaSelect == 2 )
				{
					ArmaSelect = 3;
					ShotgunOBJ.active = true;
					PistolaOBJ.active = false;
					M_16OBJ.active = false;
					M_16_bool = false;
					pistol_bool = false;
					Shootgun_bool = true;
				}
				else
				{
					if ( ArmaSelect == 3 )
					{
						ArmaSelect = 1;
						ShotgunOBJ.active = false;
						PistolaOBJ.active = true;
						M_16OBJ.active = false;
						M_16_bool = false;
						pistol_bool = true;
						Shootgun_bool = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Immediate-mode GUI: runs several times per frame and redraws everything, and a button
	/// returns true on the call where it is clicked.
	/// </summary>
	public virtual void OnGUI()
	{
		if ( dead )
		{
			UnityEngine.GUI.skin = Misionfail;
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty);
			// Restart button on the failure screen: saves progress, then loads the first scene in
			// the build.
			if ( UnityEngine.GUI.Button(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 71f / 100), (int)(UnityEngine.Screen.height * 80f / 100), (int)(UnityEngine.Screen.width * 27f / 100), (int)(UnityEngine.Screen.width * 9f / 100)), string.Empty) )
			{
				UnityEngine.PlayerPrefs.SetInt("Balas_m16", Balas_m16);
				UnityEngine.PlayerPrefs.SetInt("Balas_Gun", Balas_Gun);
				UnityEngine.PlayerPrefs.SetInt("Balas_Shootgun", Balas_Shootgun);
				UnityEngine.PlayerPrefs.SetInt("FirstAid", FirstAid);
				UnityEngine.PlayerPrefs.SetInt("Oro", Oro);
				UnityEngine.PlayerPrefs.Save();
				UnityEngine.Application.LoadLevel(0);
			}
		}
		// The in-game skin is set first so the menu skins below override it while a menu is open.
		if ( InGame )
			UnityEngine.GUI.skin = Ingame;
		if ( Onmenu )
		{
			if ( Paused )
			{
				UnityEngine.GUI.skin = SkinPaused;
				UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty);
				// The invisible buttons rely on the skin's box art to show their labels; this
				// first one resumes play.
				if ( UnityEngine.GUI.Button(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 0f / 100), (int)(UnityEngine.Screen.height * 18f / 100), (int)(UnityEngine.Screen.width * 27f / 100), (int)(UnityEngine.Screen.width * 12f / 100)), string.Empty) )
					Menu();
				if ( UnityEngine.GUI.Button(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 0f / 100), (int)(UnityEngine.Screen.height * 40f / 100), (int)(UnityEngine.Screen.width * 26f / 100), (int)(UnityEngine.Screen.width * 12f / 100)), string.Empty) )
				{
					Optionsbol = true;
					Paused = false;
				}
				if ( UnityEngine.GUI.Button(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 0f / 100), (int)(UnityEngine.Screen.height * 60f / 100), (int)(UnityEngine.Screen.width * 25f / 100), (int)(UnityEngine.Screen.width * 12f / 100)), string.Empty) )
				{
					UnityEngine.PlayerPrefs.SetInt("Balas_m16", Balas_m16);
					UnityEngine.PlayerPrefs.SetInt("Balas_Gun", Balas_Gun);
					UnityEngine.PlayerPrefs.SetInt("Balas_Shootgun", Balas_Shootgun);
					UnityEngine.PlayerPrefs.SetInt("FirstAid", FirstAid);
					UnityEngine.PlayerPrefs.SetInt("Oro", Oro);
					UnityEngine.PlayerPrefs.Save();
					// timeScale is global and stays at 0 across a scene load after pausing, so it
					// is reset before leaving for the lobby.
					UnityEngine.Time.timeScale = 1;
					UnityEngine.Application.LoadLevel("Looby");
				}
			}
			if ( Optionsbol )
			{
				UnityEngine.GUI.skin = SkinOptions;
				UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty);
				if ( UnityEngine.GUI.Button(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 92f / 100), (int)(UnityEngine.Screen.height * 1f / 100), (int)(UnityEngine.Screen.width * 7f / 100), (int)(UnityEngine.Screen.width * 8f / 100)), string.Empty) )
				{
					Optionsbol = false;
					Paused = true;
					// A slider at 0 is applied to the Aim component but not saved, so the next
					// Start reloads the last positive value.
					if ( Aimsens > 0 )
						UnityEngine.PlayerPrefs.SetFloat("Aimsens", Aimsens);
					UnityEngine.GameObject.Find("Player").GetComponent<Aim>().SpeedRot = Aimsens;
				}
				// The slider is drawn after the close button, so a value changed in the same frame
				// is stored in Aimsens but only applied and saved on a later click.
				Aimsens = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width * 40.5f / 100, UnityEngine.Screen.height * 46f / 100, UnityEngine.Screen.width * 47f / 100, 233), Aimsens, 0, 250);
			}
		}
		// The HUD is drawn only while playing, not dead, after the level ends, or in a menu.
		if ( (!dead && !EndG) && !Onmenu )
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 1f / 100), (int)(UnityEngine.Screen.height * 1f / 100), (int)(UnityEngine.Screen.width * 6f / 100), (int)(UnityEngine.Screen.width * 6f / 100)), Pausa2D);
			UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 25f / 100), (int)(UnityEngine.Screen.height * 2f / 100), (int)(UnityEngine.Screen.width * 6f / 100), (int)(UnityEngine.Screen.width * 6f / 100)), Gold2D);
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 31.5f / 100, UnityEngine.Screen.height * 3.6f / 100, 100, 50), string.Empty + Oro, font_hd);
			// The invisible pause button uses the same rect as the pause icon, so touching the
			// icon opens the menu.
			if ( UnityEngine.GUI.Button(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 1f / 100), (int)(UnityEngine.Screen.height * 1f / 100), (int)(UnityEngine.Screen.width * 6f / 100), (int)(UnityEngine.Screen.width * 6f / 100)), string.Empty) )
				Menu();
			UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 89f / 100), UnityEngine.Screen.height * 37.5f / 100, 100, 50), string.Empty + FirstAid, font_hd);
			// Each weapon block shows loaded rounds, a slash and reserve ammo, plus its bullet and
			// weapon images; Armas keeps only one of these flags set.
			if ( M_16_bool )
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 84f / 100), (int)(UnityEngine.Screen.height * 4f / 100), 100, 50), string.Empty + clips_m16 + " / " + Balas_m16, font_hd);
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 78f / 100), (int)(UnityEngine.Screen.height * 4f / 100), (int)(UnityEngine.Screen.width * 5f / 100), (int)(UnityEngine.Screen.width * 4f / 100)), bala_M_16);
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 78f / 100), (int)(UnityEngine.Screen.height * 15f / 100), (int)(UnityEngine.Screen.width * 18f / 100), (int)(UnityEngine.Screen.width * 9f / 100)), GUI_M_16);
			}
			if ( pistol_bool )
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 84f / 100), (int)(UnityEngine.Screen.height * 4f / 100), 100, 50), string.Empty + clips_pistola + " / " + Balas_Gun, font_hd);
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 78f / 100), (int)(UnityEngine.Screen.height * 4f / 100), (int)(UnityEngine.Screen.width * 5f / 100), (int)(UnityEngine.Screen.width * 4f / 100)), bala_Pistola);
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 78f / 100), (int)(UnityEngine.Screen.height * 15f / 100), (int)(UnityEngine.Screen.width * 18f / 100), (int)(UnityEngine.Screen.width * 9f / 100)), GUI_Pistola);
			}
			if ( Shootgun_bool )
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 84f / 100), (int)(UnityEngine.Screen.height * 4f / 100), 100, 50), string.Empty + clips_shootgun + " / " + Balas_Shootgun, font_hd);
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 78f / 100), (int)(UnityEngine.Screen.height * 4f / 100), (int)(UnityEngine.Screen.width * 5f / 100), (int)(UnityEngine.Screen.width * 4f / 100)), bala_Shotgun);
				UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 78f / 100), (int)(UnityEngine.Screen.height * 15f / 100), (int)(UnityEngine.Screen.width * 18f / 100), (int)(UnityEngine.Screen.width * 9f / 100)), GUI_Shotgun);
			}
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 17f / 100, UnityEngine.Screen.height * 3.6f / 100, 100, 50), string.Empty + VidaPlayer, font_hd);
			UnityEngine.GUI.Label(new UnityEngine.Rect((int)(UnityEngine.Screen.width * 10f / 100), (int)(UnityEngine.Screen.height * 1f / 100), (int)(UnityEngine.Screen.width * 7f / 100), (int)(UnityEngine.Screen.width * 7f / 100)), Cruzroja);
		}
	}

	/// <summary>
	/// Static entry point other classes call on a hit to start the blood flash.
	/// </summary>
	public static void Sangrar()
	{
		sangrando = true;
	}

	/// <summary>
	/// The health check runs before clamping, so health below zero still triggers Dead before it is
	/// raised to 0.
	/// </summary>
	public virtual void Update()
	{
		if ( (!dead && VidaPlayer <= 0) )
			Dead();
		if ( VidaPlayer > maximavida )
			VidaPlayer = maximavida;
		if ( VidaPlayer < minvida )
			VidaPlayer = minvida;
		// Clip counts come from static fields of the weapon classes, so the HUD shows them even
		// when that weapon is inactive.
		clips_m16 = M_16.Clips;
		clips_pistola = Pistola.Clips;
		clips_shootgun = ShotgunJS.Clips;
		// Only the first frame of a touch counts, so holding a finger on an icon switches or heals
		// once.
		foreach ( UnityEngine.Touch touch in UnityEngine.Input.touches )
		{
			if ( touch.phase == UnityEngine.TouchPhase.Began && Flechita.HitTest(touch.position) )
			{
				Armas();
				UnityEngine.Debug.Log("Flechita");
			}
			if ( touch.phase == UnityEngine.TouchPhase.Began && Firstaid.HitTest(touch.position) )
			{
				Cura();
				UnityEngine.Debug.Log("Flechita");
			}
		}
		// The flash checks alpha before raising it, so from 0 it climbs 0.1 per frame to about 0.8
		// before bleeding stops.
		if ( BloodGUI.color.a > 0.7f )
			sangrando = false;
		if ( sangrando )
		{
			UnityEngine.Color color = BloodGUI.color;
			color.a += 0.1f;
			BloodGUI.color = color;
		}
		// With bleeding off, alpha falls 0.008 per frame, so about 0.8 fades out over roughly a
		// hundred frames.
		if ( BloodGUI.color.a > 0 && !sangrando )
		{
			UnityEngine.Color color = BloodGUI.color;
			color.a -= 0.008f;
			BloodGUI.color = color;
		}
		// Subtracting can overshoot below zero; alpha is then set back to Color_base, 0 by
		// default, which ends the fading.
		if ( BloodGUI.color.a < 0 )
		{
			UnityEngine.Color color = BloodGUI.color;
			color.a = Color_base;
			BloodGUI.color = color;
		}
	}

	public virtual void Main()
	{
	}
}
