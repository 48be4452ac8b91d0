/*
 * Drives a level through taps, touches and waits, and checks the HUD, the pause menu, weapon
 * cycling, the first-aid kit, health limits, spawns, the exit, doors and overlays. Host.Screen()
 * gives the scene name and then each drawn GUI element as kind and content, joined by " | " in
 * draw order, so several asserts compare exact strings. Values in PlayerPrefs before Level() are
 * what the level is expected to show. A Manage.Oro set before Level() is what gets saved when the
 * level is left.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Taps on the pause menu's Resume, Options and Exit buttons and on the options panel's close
    /// button.
    /// </summary>
    const string Resume = "tap 100 500", PauseOptions = "tap 100 350", PauseExit = "tap 100 200", CloseOptions = "tap 1220 680";

    [Fact]
    public void ALevelStartsWithFullHealthAndWhatWasSavedOnTheHud()
    {
        var m = Level();
        // A fresh level's HUD shows 0 shots, two 0 labels, 17 / 200 for the pistol and 100 health;
        // m.Flechita stays off while Guns is unsaved.
        Assert.Equal("Level_1: image Aimtexture | label Shots fired: 0 | image Pausa2D | image Gold2D | label 0 | label 0 | label 17 / 200 | image bala_Pistola | image GUI_Pistola | label 100 | image Cruzroja", Host.Screen());
        Assert.False(m.Flechita.enabled);
        PlayerPrefs.SetInt("Oro", 300);
        PlayerPrefs.SetInt("Balas_Gun", 50);
        PlayerPrefs.SetInt("FirstAid", 2);
        PlayerPrefs.SetFloat("Aimsens", 90);
        PlayerPrefs.SetInt("Guns", 1);
        // A VidaPlayer of 10 must be reset to 100 by the next Level().
        Manage.VidaPlayer = 10;
        m = Level();
        Assert.Contains("image Gold2D | label 300 | label 2 | label 17 / 50", Host.Screen());
        Assert.Equal(100, Manage.VidaPlayer);
        Assert.True(m.Flechita.enabled);
        // The saved Aimsens of 90 must reach Aim.SpeedRot.
        Assert.Equal(90, Find<Aim>("Player").SpeedRot);
    }

    [Fact]
    public void PauseFreezesTheGameItsOptionsSetTheAimSpeedAndResumeRestoresIt()
    {
        var m = Level();
        // The touch after pausing must not move the player, who stays at z 0.
        Do(Pause, "touch 192 100 0 0 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("box SkinPaused", Host.Screen());
        // Pausing hides Gun_A, disables the fire button and sets Endgame; Resume undoes all three.
        Assert.Null(GameObject.Find("Gun_A"));
        Assert.False(Find<GUITexture>("FireButton").enabled);
        Assert.True(Find<FirstPersonControl>("Player").Endgame);
        Assert.Equal(0, Player.position.z);
        // A slider tap at x 819 gives 124.92 to two places, and closing the panel saves the value
        // to PlayerPrefs.
        Do(PauseOptions, "tap 819 300", CloseOptions);
        Assert.Equal(124.92f, Find<Aim>("Player").SpeedRot, 2);
        Assert.Equal(m.Aimsens, PlayerPrefs.GetFloat("Aimsens"));
        Do(Resume);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(GameObject.Find("Gun_A"));
        Assert.True(Find<GUITexture>("FireButton").enabled);
        Assert.False(Find<FirstPersonControl>("Player").Endgame);
    }

    [Fact]
    public void ResumingFromPauseGivesThePistolBack()
    {
        PlayerPrefs.SetInt("Guns", 1);
        var m = Level();
        // After Arrow selects the M16, pause and resume must bring back the pistol with its 17 /
        // 200 label.
        Do(Arrow, Pause, Resume);
        Assert.Equal(1, m.ArmaSelect);
        Assert.NotNull(GameObject.Find("Gun_A"));
        Assert.Null(GameObject.Find("M16_ani"));
        Assert.Contains("label 17 / 200", Host.Screen());
    }

    [Fact]
    public void ExitFromPauseSavesAndLoadsTheLobbyWithTimeRunning()
    {
        Manage.Oro = 45;
        Level();
        // Exit from pause loads the Looby scene, sets the time scale back to 1 and saves
        // Manage.Oro.
        Do(Pause, PauseExit);
        Assert.Equal("Looby", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(45, PlayerPrefs.GetInt("Oro"));
    }

    [Fact]
    public void TheArrowCyclesPistolM16AndShotgunWhenBothAreOwned()
    {
        PlayerPrefs.SetInt("Guns", 1);
        PlayerPrefs.SetInt("Guns2", 1);
        Level();
        // Each Arrow goes pistol, M16, shotgun and back again, with labels 17, 33 and 8 over 200.
        Do(Arrow);
        Assert.Contains("label 33 / 200 | image bala_M_16 | image GUI_M_16", Host.Screen());
        Do(Arrow);
        Assert.Contains("label 8 / 200 | image bala_Shotgun | image GUI_Shotgun", Host.Screen());
        Do(Arrow);
        Assert.Contains("label 17 / 200 | image bala_Pistola", Host.Screen());
    }

    [Fact]
    public void TheArrowDoesNothingWithThePistolAloneAndSwapsWithOneGun()
    {
        var m = Level();
        // With the pistol alone, Arrow keeps ArmaSelect at 1; with only Guns2 saved it toggles 1,
        // 3, 1, and Shotgun_A is gone after the return.
        Do(Arrow);
        Assert.Equal(1, m.ArmaSelect);
        PlayerPrefs.SetInt("Guns2", 1);
        m = Level();
        Do(Arrow);
        Assert.Equal(3, m.ArmaSelect);
        Do(Arrow);
        Assert.Equal(1, m.ArmaSelect);
        Assert.Null(GameObject.Find("Shotgun_A"));
    }

    [Fact]
    public void TheKitHealsFortyUpToAHundredAndUsesAKit()
    {
        PlayerPrefs.SetInt("FirstAid", 2);
        var m = Level();
        Manage.VidaPlayer = 70;
        // 70 + 40 = 110 is capped to 100, the kit count drops from 2 to 1 and healsound plays.
        Do(Kit);
        Assert.Equal((100, 1), (Manage.VidaPlayer, m.FirstAid));
        Assert.Equal("healsound", m.GetComponent<AudioSource>().clip.name);
        Assert.True(m.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheKitDoesNothingAtFullHealthOrWithNoneLeft()
    {
        PlayerPrefs.SetInt("FirstAid", 1);
        var m = Level();
        // At 100 health the kit is not spent; with none left, a health of 50 stays 50.
        Do(Kit);
        Assert.Equal((100, 1), (Manage.VidaPlayer, m.FirstAid));
        m.FirstAid = 0;
        Manage.VidaPlayer = 50;
        Do(Kit);
        Assert.Equal(50, Manage.VidaPlayer);
    }

    [Fact]
    public void HealthIsKeptBetweenZeroAndAHundred()
    {
        Level();
        // One step clamps 130 to 100 and -20 to 0.
        Manage.VidaPlayer = 130;
        Host.Wait(Host.Step);
        Assert.Equal(100, Manage.VidaPlayer);
        Manage.VidaPlayer = -20;
        Host.Wait(Host.Step);
        Assert.Equal(0, Manage.VidaPlayer);
    }

    [Fact]
    public void AnAttackFlashesTheBloodAndDeathShowsTheFailedScreenWhoseButtonGoesBackToTheMenu()
    {
        var m = Level();
        // A zombieN1 at z 1 hits within 12 steps (100 - 7 = 93). The loop keeps the overlay's
        // highest alpha, which must be between 0.65 and 0.85 and must have faded 0.2 s later.
        Zombie("zombieN1", 1);
        float peak = 0;
        for (int i = 0; i < 12; i++)
        {
            Host.Wait(Host.Step);
            peak = System.Math.Max(peak, m.BloodGUI.color.a);
        }
        Assert.Equal(93, Manage.VidaPlayer);
        Assert.InRange(peak, 0.65f, 0.85f);
        Host.Wait(0.2f);
        Assert.True(m.BloodGUI.color.a < peak);
        // Zero health shows Misionfail, enables Camdead, plays deadsound, disables the fire button
        // and sets Endgame.
        Manage.VidaPlayer = 0;
        Host.Wait(Host.Step);
        Assert.Contains("box Misionfail", Host.Screen());
        Assert.True(m.Camdead.enabled);
        Assert.Equal("deadsound", m.GetComponent<AudioSource>().clip.name);
        Assert.False(Find<GUITexture>("FireButton").enabled);
        Assert.True(Find<FirstPersonControl>("Player").Endgame);
        Manage.Oro = 12;
        // The fail screen's button loads Menu and saves the Manage.Oro of 12.
        Do("tap 1000 80");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(12, PlayerPrefs.GetInt("Oro"));
    }

    [Fact]
    public void WalkingIntoASpawnTriggerSpawnsItsWaveOnce()
    {
        Level();
        // The touch carries the player to z 7.6 to 10. Three zombies then stand between z 18 and
        // 20.1, no fourth one spawns, and Spawn_1 is removed.
        Do("touch 192 310 0 0 2.5");
        Assert.InRange(Player.position.z, 7.6f, 10);
        foreach (var z in new[] { "zombieN1(Clone)", "zombieN2(Clone)", "zombieN3(Clone)" })
            Assert.InRange(GameObject.Find(z).transform.position.z, 18, 20.1f);
        Assert.Null(GameObject.Find("zombieN4(Clone)"));
        Assert.Null(GameObject.Find("Spawn_1"));
    }

    [Fact]
    public void ALevelOutsideOneToTenSpawnsNothing()
    {
        Level();
        // A level of 11 is outside 1 to 10, so entering at z 10 spawns nothing and Spawn_1 stays.
        Find<Instantiate>("Spawn_1").level = 11;
        Player.position = new Vector3(0, 0, 10);
        Host.Wait(0.1f);
        Assert.Null(GameObject.FindWithTag("Enemy"));
        Assert.NotNull(GameObject.Find("Spawn_1"));
    }

    [Fact]
    public void TheExitWithAZombieLeftAsksToKillThemAll()
    {
        Level();
        // Going to z 10 spawns the wave first, so reaching the exit at z 40 still finds a zombie.
        // The notice shows and is gone within 3 s, with nothing completed and no Mision2 saved.
        Player.position = new Vector3(0, 0, 10);
        Host.Wait(0.1f);
        Player.position = new Vector3(0, 0, 40);
        Host.Wait(0.1f);
        Assert.Contains("label kill all zombies", Host.Screen());
        Host.Wait(3);
        Assert.DoesNotContain("label kill all zombies", Host.Screen());
        Assert.DoesNotContain("box Complete", Host.Screen());
        Assert.False(PlayerPrefs.HasKey("Mision2"));
    }

    [Fact]
    public void TheExitWithNoZombieCompletesTheMissionAndOpensTheNext()
    {
        Manage.Oro = 70;
        Level();
        // With no zombie left, the exit completes at once: Mision2 is saved as 2 and Manage.Oro as
        // 70, SoundComplete plays, and the lobby loads after 7 s.
        Player.position = new Vector3(0, 0, 40);
        Host.Wait(0.1f);
        Assert.Contains("box Complete", Host.Screen());
        Assert.Equal((2, 70), (PlayerPrefs.GetInt("Mision2"), PlayerPrefs.GetInt("Oro")));
        Assert.Equal("SoundComplete", Find<AudioSource>("Exit").clip.name);
        Host.Wait(7);
        Assert.Equal("Looby", Application.loadedLevelName);
    }

    [Fact]
    public void TheLastMissionEndsTheGameOpensItsAddressAndSavesNoMissionSeven()
    {
        // Level 6 ends the game: EndS shows and Gun_A is gone. Printed captures the open command
        // written during 30 s, then the lobby loads with no Mision7 key.
        Level(6);
        Player.position = new Vector3(0, 0, 40);
        Host.Wait(0.1f);
        Assert.Contains("box EndS", Host.Screen());
        Assert.Null(GameObject.Find("Gun_A"));
        Assert.Equal("open https://gamestudio.example/", Printed("wait 30").Trim());
        Assert.Equal("Looby", Application.loadedLevelName);
        Assert.False(PlayerPrefs.HasKey("Mision7"));
    }

    [Fact]
    public void DoorsOpenWhenThePlayerEntersAndCloseWhenItLeaves()
    {
        Level();
        // For each door, entering at its trigger's z opens it and plays Open_Door; stepping 10
        // back closes it and sets Close_Door.
        foreach (var (door, z, open, close) in new[] { ("Door_L", 5, "Dorr_1_L_open", "Door_1_L_Close"), ("Corredor", 30, "Dorr_Corredo_Open", "Dorr_Corredor_Close") })
        {
            var sound = Find<AudioSource>(door + "_Trigger");
            Player.position = new Vector3(0, 0, z);
            Host.Wait(0.1f);
            Assert.True(Find<Animation>(door).IsPlaying(open));
            Assert.Equal(("Open_Door", true), (sound.clip.name, sound.isPlaying));
            Player.position = new Vector3(0, 0, z - 10);
            Host.Wait(0.1f);
            Assert.True(Find<Animation>(door).IsPlaying(close));
            Assert.Equal("Close_Door", sound.clip.name);
        }
    }

    [Fact]
    public void TheTextureOffsetGrowsWithTime()
    {
        Level();
        Host.Wait(2);
        // The x offset tracks 0.1 per second of Time.time to four places; Time.time is 2 to 2.1
        // here, so the offset is about 0.2.
        Assert.Equal(0.1f * Time.time, Find<Renderer>("Floor").material.GetTextureOffset("_MainTex").x, 4);
        Assert.InRange(Time.time, 2, 2.1f);
    }

    [Fact]
    public void TheBloodOverlayCoversMoreThanTheScreenAndFlashesOnDps1()
    {
        Level();
        var blood = Find<GUITexture>("GUI_Blood");
        // The overlay's inset is 1536 by 864 and it starts fully transparent.
        Assert.Equal((1536f, 864f, 0f), (blood.pixelInset.width, blood.pixelInset.height, blood.color.a));
        // Dps_1 raises alpha to between 0.5 and 0.85 within 0.3 s, and it is back at 0 one second
        // later.
        blood.transform.SendMessage("Dps_1", null);
        Host.Wait(0.3f);
        Assert.InRange(blood.color.a, 0.5f, 0.85f);
        Host.Wait(1);
        Assert.Equal(0, blood.color.a);
    }
}
