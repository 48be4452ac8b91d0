/*
 * Ends a mission when the player enters this trigger. If any object tagged "Enemy" still exists,
 * KillEnemies shows a "kill all zombies" label for three seconds. Otherwise LevelComplete saves
 * through the Manager object's Manage component, plays a sound, unlocks the next mission in
 * PlayerPrefs and loads the "Looby" scene. Mission 6 instead calls Manage.Endgame, waits 30
 * seconds and opens an external web page before loading. OnGUI draws the label, and a full-screen
 * box with the Complete or EndS skin while the matching flag is set.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Level_1 : MonoBehaviour
{
    public GUIStyle Stilo;
    public bool Destruid;
    public bool finished;
    public bool End;
    public GUISkin Complete;
    public GUISkin EndS;
    private int Mision2;
    public int MisionLvl;
    public AudioClip SoundComplete;
    public AudioClip Ednsound;
    public virtual void OnTriggerEnter(Collider other)
    {
        // FindWithTag finds nothing once no enemy remains, so this branch runs only when none are
        // left.
        if (other.tag == "Player" && !GameObject.FindWithTag("Enemy"))
            StartCoroutine(LevelComplete());
        else
            if (other.tag == "Player" && GameObject.FindWithTag("Enemy"))
                StartCoroutine(KillEnemies());
    }

    public virtual IEnumerator LevelComplete()
    {
        // finished (End in the last mission) is set before the first yield, so later trigger
        // entries during the wait do nothing.
        if (!finished && !End)
        {
            // Levels 1 to 5 differ only in the PlayerPrefs key and value written; for example,
            // MisionLvl 3 stores 4 under "Mision4". A value outside 1 to 6 sets no flag and does
            // nothing.
            if (MisionLvl == 1)
            {
                finished = true;
                GameObject.Find("Manager").GetComponent<Manage>().Savegame();
                GetComponent<AudioSource>().clip = SoundComplete;
                GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("Mision2", 2);
                // During this wait the sound plays, and OnGUI already shows the Complete overlay
                // because finished is true.
                yield return new WaitForSeconds(7);
                Application.LoadLevel("Looby");
            }

            if (MisionLvl == 2)
            {
                finished = true;
                GameObject.Find("Manager").GetComponent<Manage>().Savegame();
                GetComponent<AudioSource>().clip = SoundComplete;
                GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("Mision3", 3);
                yield return new WaitForSeconds(7);
                Application.LoadLevel("Looby");
            }

            if (MisionLvl == 3)
            {
                finished = true;
                GameObject.Find("Manager").GetComponent<Manage>().Savegame();
                GetComponent<AudioSource>().clip = SoundComplete;
                GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("Mision4", 4);
                yield return new WaitForSeconds(7);
                Application.LoadLevel("Looby");
            }

            if (MisionLvl == 4)
            {
                finished = true;
                GameObject.Find("Manager").GetComponent<Manage>().Savegame();
                GetComponent<AudioSource>().clip = SoundComplete;
                GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("Mision5", 5);
                yield return new WaitForSeconds(7);
                Application.LoadLevel("Looby");
            }

            if (MisionLvl == 5)
            {
                finished = true;
                GameObject.Find("Manager").GetComponent<Manage>().Savegame();
                GetComponent<AudioSource>().clip = SoundComplete;
                GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("Mision6", 6);
                yield return new WaitForSeconds(7);
                Application.LoadLevel("Looby");
            }

            if (MisionLvl == 6)
            {
                // The last mission sets End instead of finished, so OnGUI shows the EndS skin and
                // no further mission key is written.
                End = true;
                GameObject.Find("Manager").GetComponent<Manage>().Savegame();
                GameObject.Find("Manager").GetComponent<Manage>().Endgame();
                GetComponent<AudioSource>().clip = Ednsound;
                GetComponent<AudioSource>().Play();
                yield return new WaitForSeconds(30);
                Application.OpenURL("https://gamestudio.example/");
                Application.LoadLevel("Looby");
            }
        }
    }

    public virtual IEnumerator KillEnemies()
    {
        // Each entry with enemies still alive starts another copy, so an earlier copy can clear
        // Destruid while a later one is still waiting.
        Destruid = true;
        yield return new WaitForSeconds(3);
        Debug.Log("Destruye los enemigos");
        Destruid = false;
    }

    public virtual void Start()
    {
        // The font size is 5 percent of the screen width, for example 40 on an 800-pixel screen.
        Stilo.fontSize = Screen.width * 5 / 100;
    }

    public virtual void OnGUI()
    {
        if (Destruid)
            GUI.Label(new Rect(Screen.width * 35 / 100, Screen.height * 43 / 100, Screen.width * 6 / 100, Screen.width * 6 / 100), "kill all zombies", Stilo);
        if (finished)
        {
            GUI.skin = Complete;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
        }

        if (End)
        {
            GUI.skin = EndS;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
        }
    }
}
