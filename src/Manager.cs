/*
 * Runs the game's menu screens and equipment shop from one persistent object, and keeps the
 * player's ammo, first-aid kits, currency, aim sensitivity, mission unlocks and weapon ownership
 * in PlayerPrefs. Start loads any saved values, scales fonts to the screen width, and then either
 * plays the timed intro or opens the lobby. OnGUI draws each screen whose bool flag is set, and
 * its buttons move between screens by clearing one flag and setting another. Update reads touches
 * that dismiss the no-money notice or leave the start screen. Picking a mission loads its scene,
 * and this object survives the load to show a loading screen until continue is pressed.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Manager : MonoBehaviour
{
	/// <summary>
	/// Ammo counts are saved under their own field names as PlayerPrefs keys, and the equipment
	/// shop raises them in fixed steps.
	/// </summary>
	public int Balas_m16;
	public int Balas_Gun;
	public int Balas_Shootgun;
	public int FirstAid;
	/// <summary>
	/// Currency spent in the equipment shop; each purchase writes the new total back to the "Oro"
	/// key.
	/// </summary>
	public int Oro;
	/// <summary>
	/// Aim sensitivity, set by the options slider in the range 0 to 250.
	/// </summary>
	public float Aimsens;
	/// <summary>
	/// A nonzero value unlocks the matching mission button; the mission screen reads only Mision2
	/// through Mision6.
	/// </summary>
	public int Mision2;
	public int Mision3;
	public int Mision4;
	public int Mision5;
	public int Mision6;
	public int Mision7;
	public int Mision8;
	public int Mision9;
	public int Mision10;
	/// <summary>
	/// A value of 1 marks the M16 (Guns) or shotgun (Guns2) as owned; Start turns these into
	/// Buy_M16 and Buy_Shotgun, which block a repeat purchase.
	/// </summary>
	public int Guns;
	public int Guns2;
	public GUIStyle font_Touch;
	public GUIStyle font_Balas;
	public GUIStyle Orohd;
	public Texture2D conti;
	public Texture2D lv1On;
	public Texture2D lv2On;
	public Texture2D lv3On;
	public Texture2D lv4On;
	public Texture2D lv5On;
	public Texture2D lv6On;
	public Texture2D lv1Off;
	public Texture2D lv2Off;
	public Texture2D lv3Off;
	public Texture2D lv4Off;
	public Texture2D lv5Off;
	public Texture2D lv6Off;
	public GUISkin Intro;
	public GUISkin StartSkin;
	public GUISkin Lobby;
	public GUISkin Equipamento;
	public GUISkin Exit;
	public GUISkin Options;
	public GUISkin Misions;
	public GUISkin Loading;
	public GUISkin PubliS;
	/// <summary>
	/// Pulses true for one delay period through Startgame; the loading screen's continue button is
	/// offered only while it is true.
	/// </summary>
	public bool starrutine;
	/// <summary>
	/// When true at Start, the intro and start screen are skipped and the lobby opens directly.
	/// </summary>
	public bool bolintro;
	/// <summary>
	/// Each flag enables one block in OnGUI; blocks are drawn in the order declared there, so if
	/// several are set, later ones are drawn over earlier ones.
	/// </summary>
	public bool IntroOn;
	public bool StartOn;
	public bool LobbyOn;
	public bool EquipOn;
	public bool ExitOn;
	public bool OpcionOn;
	/// <summary>
	/// While true, the start screen shows its prompt and Update accepts a new touch to enter the
	/// lobby.
	/// </summary>
	public bool OnTouch;
	public bool MisionBol;
	public bool Loadlevel;
	public bool Publicity;
	public bool Buy_Shotgun;
	public bool Buy_M16;
	public AudioClip buysound;
	public Texture2D MoneyButton;
	/// <summary>
	/// Set when a purchase is tried without enough Oro; it shows the MoneyButton image and blocks
	/// all purchases until a touch begins or the shop is closed.
	/// </summary>
	public bool MoneyBol;
	
	public Manager()
	{
		// This default of 70 stays in effect until a saved "Aimsens" key exists.
		Aimsens = 70f;
	}
	
	/// <summary>
	/// Waits delay, shows the prompt, waits delay again, then hides it. With the 0.7 passed from
	/// OnGUI, OnTouch turns on after 0.7 s and off at 1.4 s.
	/// </summary>
	public virtual IEnumerator TouchText(float delay)
	{
		yield return new WaitForSeconds(delay);
		OnTouch = true;
		yield return new WaitForSeconds(delay);
		OnTouch = false;
		StopCoroutine("TouchText");
	}

	/// <summary>
	/// Same timing as TouchText, applied to starrutine. OnGUI starts it with 0.7 while the loading
	/// screen is up.
	/// </summary>
	public virtual IEnumerator Startgame(float delay)
	{
		yield return new WaitForSeconds(delay);
		starrutine = true;
		yield return new WaitForSeconds(delay);
		starrutine = false;
		StopCoroutine("Startgame");
	}

	public virtual void Start()
	{
		// Keeps this object alive across Application.LoadLevel so the loading screen can stay on
		// top of the mission scene.
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		// Each value is read only when its key exists, so on a first run the inspector or
		// constructor defaults stay in place.
		if (PlayerPrefs.HasKey("Balas_m16")) Balas_m16 = PlayerPrefs.GetInt("Balas_m16");
		if (PlayerPrefs.HasKey("Balas_Gun")) Balas_Gun = PlayerPrefs.GetInt("Balas_Gun");
		if (PlayerPrefs.HasKey("Balas_Shootgun")) Balas_Shootgun = PlayerPrefs.GetInt("Balas_Shootgun");
		if (PlayerPrefs.HasKey("FirstAid")) FirstAid = PlayerPrefs.GetInt("FirstAid");
		if (PlayerPrefs.HasKey("Oro")) Oro = PlayerPrefs.GetInt("Oro");
		if (PlayerPrefs.HasKey("Aimsens")) Aimsens = PlayerPrefs.GetFloat("Aimsens");
		if (PlayerPrefs.HasKey("Guns")) Guns = PlayerPrefs.GetInt("Guns");
		if (PlayerPrefs.HasKey("Guns2")) Guns2 = PlayerPrefs.GetInt("Guns2");
		if (PlayerPrefs.HasKey("Mision2")) Mision2 = PlayerPrefs.GetInt("Mision2");
		if (PlayerPrefs.HasKey("Mision3")) Mision3 = PlayerPrefs.GetInt("Mision3");
		if (PlayerPrefs.HasKey("Mision4")) Mision4 = PlayerPrefs.GetInt("Mision4");
		if (PlayerPrefs.HasKey("Mision4")) Mision4 = PlayerPrefs.GetInt("Mision4");
		if (PlayerPrefs.HasKey("Mision5")) Mision5 = PlayerPrefs.GetInt("Mision5");
		if (PlayerPrefs.HasKey("Mision6")) Mision6 = PlayerPrefs.GetInt("Mision6");
		if (PlayerPrefs.HasKey("Mision7")) Mision7 = PlayerPrefs.GetInt("Mision7");
		if (PlayerPrefs.HasKey("Mision8")) Mision8 = PlayerPrefs.GetInt("Mision8");
		if (PlayerPrefs.HasKey("Mision9")) Mision9 = PlayerPrefs.GetInt("Mision9");
		if (PlayerPrefs.HasKey("Mision10")) Mision10 = PlayerPrefs.GetInt("Mision10");
		// Rebuilds ownership flags from the saved ints so bought weapons cannot be bought again.
		if (Guns == 1) Buy_M16 = true;
		if (Guns2 == 1) Buy_Shotgun = true;
		// Font sizes use integer division of the width. For example, at 1280 px wide the sizes are
		// 64, 76 and 51.
		Orohd.fontSize = Screen.width * 5 / 100;
		font_Touch.fontSize = Screen.width * 6 / 100;
		font_Balas.fontSize = Screen.width * 4 / 100;
		// bolintro picks between running the five-second intro and showing the lobby at once.
		if (!bolintro) StartCoroutine(Inicio()); else if (bolintro) LobbyOn = true;
	}

	public virtual IEnumerator Inicio()
	{
		// Shows the intro for 5 seconds, then switches to the start screen that waits for a touch.
		IntroOn = true;
		yield return new WaitForSeconds(5f);
		IntroOn = false;
		StartOn = true;
	}

	/// <summary>
	/// Immediate-mode GUI: every flagged screen is rebuilt on each GUI event. A button returns true
	/// on the event where it is clicked, and that is when the flags are changed.
	/// </summary>
	public virtual void OnGUI()
	{
		if (IntroOn)
		{
			GUI.skin = Intro;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
		}
		if (StartOn)
		{
			GUI.skin = StartSkin;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			// The prompt is drawn only during the window when TouchText has OnTouch set.
			if (OnTouch) GUI.Label(new Rect((float)(Screen.width * 35 / 100), (float)(Screen.height * 50 / 100), (float)100, (float)200), "Touch the screen", font_Touch);
			StartCoroutine("TouchText", 0.7f);
		}
		if (Publicity)
		{
			GUI.skin = PubliS;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			// The lower-right button returns to the start screen. The two larger areas open a
			// store listing through the device's market app.
			if (GUI.Button(new Rect((float)(Screen.width * 68 / 100), Screen.height * 82.5f / 100, (float)(Screen.width * 32 / 100), (float)(Screen.height * 12 / 100)), string.Empty))
			{
				StartOn = true;
				Publicity = false;
			}
			if (GUI.Button(new Rect((float)(Screen.width * 4 / 100), (float)(Screen.height * 33 / 100), (float)(Screen.width * 45 / 100), (float)(Screen.height * 50 / 100)), string.Empty)) Application.OpenURL("market://details?id=com.examplestudio.slendergame");
			if (GUI.Button(new Rect((float)(Screen.width * 70 / 100), (float)(Screen.height * 35 / 100), (float)(Screen.width * 20 / 100), (float)(Screen.height * 33 / 100)), string.Empty)) Application.OpenURL("market://details?id=com.examplestudio.slendergame");
		}
		if (LobbyOn)
		{
			GUI.skin = Lobby;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			// Lobby buttons use fractions of Screen.width for their heights, so their shape stays
			// fixed as the aspect ratio changes.
			GUI.Label(new Rect(Screen.width * 56.3f / 100, Screen.height * 4.4f / 100, (float)100, (float)50), string.Empty + Oro, Orohd);
			if (GUI.Button(new Rect(Screen.width * 9.5f / 100, (float)(Screen.height * 47 / 100), Screen.width * 36.5f / 100, (float)(Screen.width * 10 / 100)), string.Empty))
			{
				EquipOn = true;
				LobbyOn = false;
			}
			// Opens a privacy policy web page in the browser; the screen stays unchanged.
			if (GUI.Button(new Rect((float)(Screen.width * 12 / 100), (float)(Screen.height * 85 / 100), Screen.width * 36.5f / 100, (float)(Screen.width * 5 / 100)), string.Empty)) Application.OpenURL("http://www.studio.example/PrivacityRzero.html");
			if (GUI.Button(new Rect((float)(Screen.width * 63 / 100), (float)(Screen.height * 49 / 100), (float)(Screen.width * 31 / 100), (float)(Screen.width * 11 / 100)), string.Empty))
			{
				OpcionOn = true;
				LobbyOn = false;
			}
			if (GUI.Button(new Rect(Screen.width * 62.5f / 100, Screen.height * 26.5f / 100, (float)(Screen.width * 32 / 100), (float)(Screen.width * 10 / 100)), string.Empty))
			{
				MisionBol = true;
				LobbyOn = false;
			}
			if (GUI.Button(new Rect((float)(Screen.width * 68 / 100), Screen.height * 75.8f / 100, (float)(Screen.width * 22 / 100), (float)(Screen.width * 12 / 100)), string.Empty))
			{
				ExitOn = true;
				LobbyOn = false;
			}
		}
		if (OpcionOn)
		{
			GUI.skin = Options;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			if (GUI.Button(new Rect((float)(Screen.width * 92 / 100), (float)(Screen.height * 1 / 100), (float)(Screen.width * 7 / 100), (float)(Screen.width * 8 / 100)), string.Empty))
			{
				// Only a positive sensitivity is saved. If the slider is left at 0, the previously
				// saved value, or 70, is loaded next time.
				if (!(Aimsens <= 0)) PlayerPrefs.SetFloat("Aimsens", Aimsens);
				OpcionOn = false;
				LobbyOn = true;
			}
			// The slider writes straight into Aimsens each frame, so the new value takes effect
			// before it is saved.
			Aimsens = GUI.HorizontalSlider(new Rect(Screen.width * 40.5f / 100, (float)(Screen.height * 46 / 100), (float)(Screen.width * 47 / 100), (float)233), Aimsens, (float)0, 250f);
		}
		if (EquipOn)
		{
			GUI.skin = Equipamento;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			if (GUI.Button(new Rect(Screen.width * 93.6f / 100, (float)(Screen.height * 2 / 100), (float)(Screen.width * 6 / 100), (float)(Screen.width * 6 / 100)), string.Empty))
			{
				EquipOn = false;
				LobbyOn = true;
				MoneyBol = false;
				// Closing the shop clears the money notice and flushes all PlayerPrefs writes to
				// disk.
				PlayerPrefs.Save();
			}
			GUI.Label(new Rect((float)(Screen.width * 12 / 100), Screen.height * 2.5f / 100, (float)100, (float)50), string.Empty + Oro, Orohd);
			GUI.Label(new Rect((float)(Screen.width * 9 / 100), (float)(Screen.height * 51 / 100), (float)100, (float)50), " / " + Balas_Gun, font_Balas);
			GUI.Label(new Rect((float)(Screen.width * 9 / 100), Screen.height * 74.8f / 100, (float)100, (float)50), " / " + Balas_m16, font_Balas);
			GUI.Label(new Rect((float)(Screen.width * 9 / 100), (float)(Screen.height * 88 / 100), (float)100, (float)50), " / " + Balas_Shootgun, font_Balas);
			GUI.Label(new Rect((float)(Screen.width * 9 / 100), (float)(Screen.height * 62 / 100), (float)100, (float)50), " / " + FirstAid, font_Balas);
			if (MoneyBol) GUI.Label(new Rect((float)(Screen.width * 40 / 100), (float)(Screen.height * 43 / 100), (float)(Screen.width * 40 / 100), (float)(Screen.height * 15 / 100)), MoneyButton);
			// Shop pattern: the else binds to the inner price check, so it runs only when the
			// button was pressed and MoneyBol was false. With enough Oro, buysound plays, the item
			// is added, the price is subtracted, and both values are saved. Otherwise MoneyBol is
			// set. For example, with Oro 100, pressing this 120-priced first-aid button shows the
			// notice.
			if (GUI.Button(new Rect((float)(Screen.width * 52 / 100), Screen.height * 24.6f / 100, (float)(Screen.width * 45 / 100), Screen.width * 7.5f / 100), string.Empty) && !MoneyBol) if (Oro >= 120)
			{
				// This needs an AudioSource on the same object; the clip is swapped in before each
				// play.
				GetComponent<AudioSource>().clip = buysound;
				GetComponent<AudioSource>().Play();
				FirstAid++;
				Oro -= 120;
				PlayerPrefs.SetInt("FirstAid", this.FirstAid);
				PlayerPrefs.SetInt("Oro", Oro);
			}
			else if (Oro < 120 && !MoneyBol) MoneyBol = true;
			// 200 pistol rounds for 50 Oro.
			if (GUI.Button(new Rect((float)(Screen.width * 52 / 100), Screen.height * 36.5f / 100, (float)(Screen.width * 45 / 100), Screen.width * 7.5f / 100), string.Empty) && !MoneyBol) if (Oro >= 50)
			{
				GetComponent<AudioSource>().clip = buysound;
				GetComponent<AudioSource>().Play();
				Balas_Gun += 200;
				Oro -= 50;
				PlayerPrefs.SetInt("Balas_Gun", Balas_Gun);
				PlayerPrefs.SetInt("Oro", Oro);
			}
			else if (Oro < 50 && !MoneyBol) MoneyBol = true;
			// One-time M16 purchase for 1500. While Buy_M16 is true, the button does nothing.
			if (GUI.Button(new Rect((float)(Screen.width * 52 / 100), Screen.height * 48.3f / 100, (float)(Screen.width * 45 / 100), Screen.width * 7.5f / 100), string.Empty) && !MoneyBol && !Buy_M16) if (Oro >= 1500)
			{
				GetComponent<AudioSource>().clip = buysound;
				GetComponent<AudioSource>().Play();
				Buy_M16 = true;
				Oro -= 1500;
				Guns = 1;
				PlayerPrefs.SetInt("Guns", Guns);
				PlayerPrefs.SetInt("Oro", Oro);
			}
			else if (Oro < 1500 && !MoneyBol) MoneyBol = true;
			// 200 M16 rounds for 100 Oro.
			if (GUI.Button(new Rect((float)(Screen.width * 52 / 100), (float)(Screen.height * 60 / 100), (float)(Screen.width * 45 / 100), Screen.width * 7.5f / 100), string.Empty) && !MoneyBol) if (Oro >= 100)
			{
				GetComponent<AudioSource>().clip = buysound;
				GetComponent<AudioSource>().Play();
				Balas_m16 += 200;
				Oro -= 100;
				PlayerPrefs.SetInt("Balas_m16", Balas_m16);
				PlayerPrefs.SetInt("Oro", Oro);
			}
			else if (Oro < 100 && !MoneyBol) MoneyBol = true;
			// One-time shotgun purchase for 3000, guarded by Buy_Shotgun the same way.
			if (GUI.Button(new Rect((float)(Screen.width * 52 / 100), (float)(Screen.height * 72 / 100), (float)(Screen.width * 45 / 100), Screen.width * 7.5f / 100), string.Empty) && !MoneyBol && !Buy_Shotgun) if (Oro >= 3000)
			{
				GetComponent<AudioSource>().clip = buysound;
				GetComponent<AudioSource>().Play();
				Buy_Shotgun = true;
				Oro -= 3000;
				Guns2 = 1;
				PlayerPrefs.SetInt("Guns2", Guns2);
				PlayerPrefs.SetInt("Oro", Oro);
			}
			else if (Oro < 3000 && !MoneyBol) MoneyBol = true;
			// 100 shotgun shells for 150 Oro.
			if (GUI.Button(new Rect((float)(Screen.width * 52 / 100), (float)(Screen.height * 84 / 100), (float)(Screen.width * 45 / 100), Screen.width * 7.5f / 100), string.Empty) && !MoneyBol) if (Oro >= 150)
			{
				GetComponent<AudioSource>().clip = buysound;
				GetComponent<AudioSource>().Play();
				Balas_Shootgun += 100;
				Oro -= 150;
				PlayerPrefs.SetInt("Balas_Shootgun", Balas_Shootgun);
				PlayerPrefs.SetInt("Oro", Oro);
			}
			else if (Oro < 150 && !MoneyBol) MoneyBol = true;
		}
		if (MisionBol)
		{
			GUI.skin = Misions;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			// All six slots are drawn first with mission 1 on and the rest off. Each unlocked
			// mission then draws its "on" image over the same rectangle.
			GUI.Label(new Rect(Screen.width * 4.5f / 100, (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv1On);
			GUI.Label(new Rect((float)(Screen.width * 38 / 100), (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv2Off);
			GUI.Label(new Rect((float)(Screen.width * 70 / 100), (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv3Off);
			GUI.Label(new Rect(Screen.width * 4.5f / 100, (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv4Off);
			GUI.Label(new Rect((float)(Screen.width * 38 / 100), (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv5Off);
			GUI.Label(new Rect((float)(Screen.width * 70 / 100), (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv6Off);
			// Mission 1 is always playable. Setting Loadlevel before loading keeps the loading
			// screen drawn by this surviving object.
			if (GUI.Button(new Rect(Screen.width * 4.5f / 100, (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), string.Empty))
			{
				Loadlevel = true;
				MisionBol = false;
				Application.LoadLevel("Level_1");
			}
			// Each later mission becomes clickable only when its saved flag is nonzero.
			if (this.Mision2 != 0)
			{
				GUI.Label(new Rect((float)(Screen.width * 38 / 100), (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv2On);
				if (GUI.Button(new Rect((float)(Screen.width * 38 / 100), (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), string.Empty))
				{
					Loadlevel = true;
					MisionBol = false;
					Application.LoadLevel("Level_2");
				}
			}
			if (this.Mision3 != 0)
			{
				GUI.Label(new Rect((float)(Screen.width * 70 / 100), (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv3On);
				if (GUI.Button(new Rect((float)(Screen.width * 70 / 100), (float)(Screen.height * 33 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), string.Empty))
				{
					Loadlevel = true;
					MisionBol = false;
					Application.LoadLevel("Level_3");
				}
			}
			if (this.Mision4 != 0)
			{
				GUI.Label(new Rect(Screen.width * 4.5f / 100, (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv4On);
				if (GUI.Button(new Rect(Screen.width * 4.5f / 100, (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), string.Empty))
				{
					Loadlevel = true;
					MisionBol = false;
					Application.LoadLevel("Level_4");
				}
			}
			if (this.Mision5 != 0)
			{
				GUI.Label(new Rect((float)(Screen.width * 38 / 100), (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv5On);
				if (GUI.Button(new Rect((float)(Screen.width * 38 / 100), (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), string.Empty))
				{
					Loadlevel = true;
					MisionBol = false;
					Application.LoadLevel("Level_5");
				}
			}
			if (this.Mision6 != 0)
			{
				GUI.Label(new Rect((float)(Screen.width * 70 / 100), (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), lv6On);
				if (GUI.Button(new Rect((float)(Screen.width * 70 / 100), (float)(Screen.height * 65 / 100), (float)(Screen.width * 26 / 100), (float)(Screen.height * 25 / 100)), string.Empty))
				{
					Loadlevel = true;
					MisionBol = false;
					Application.LoadLevel("Level_6");
				}
			}
			// Returns to the lobby without loading anything.
			if (GUI.Button(new Rect(Screen.width * 92.3f / 100, Screen.height * 8.4f / 100, (float)(Screen.width * 6 / 100), (float)(Screen.width * 6 / 100)), string.Empty))
			{
				MisionBol = false;
				LobbyOn = true;
			}
		}
		if (ExitOn)
		{
			GUI.skin = Exit;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			// Left button quits the application; right button returns to the lobby.
			if (GUI.Button(new Rect((float)(Screen.width * 11 / 100), (float)(Screen.height * 68 / 100), (float)(Screen.width * 11 / 100), (float)(Screen.width * 9 / 100)), string.Empty)) Application.Quit();
			if (GUI.Button(new Rect((float)(Screen.width * 76 / 100), (float)(Screen.height * 69 / 100), (float)(Screen.width * 9 / 100), (float)(Screen.width * 9 / 100)), string.Empty))
			{
				ExitOn = false;
				LobbyOn = true;
			}
		}
		if (Loadlevel)
		{
			// Runs each GUI pass while loading. Continue appears once a Player-tagged object
			// exists in the new scene and starrutine is in its true window. Pressing it destroys
			// this menu object and all its screens.
			StartCoroutine("Startgame", 0.7f);
			GUI.skin = Loading;
			GUI.Box(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), string.Empty);
			if (GameObject.FindWithTag("Player") && starrutine && GUI.Button(new Rect(Screen.width * 41.5f / 100, (float)(Screen.height * 71 / 100), (float)(Screen.width * 17 / 100), (float)(Screen.height * 8 / 100)), conti)) UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Update()
	{
		// The escape key sets ExitOn without clearing other flags, so the exit screen is drawn
		// over whichever screen is active.
		if (Input.GetKey("escape")) ExitOn = true;
		if (MoneyBol)
		{
			// Any touch that begins dismisses the money notice.
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began) MoneyBol = false;
			}
		}
		// A touch only counts while the prompt is showing; touches in its hidden window are
		// ignored.
		if (OnTouch)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					LobbyOn = true;
					StartOn = false;
					OnTouch = false;
				}
			}
		}
	}
}
