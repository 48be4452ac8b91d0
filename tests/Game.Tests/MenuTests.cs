/*
 * Starts the opening Menu scene or the Looby scene with Host.Start, advances time and taps, then
 * compares Host.Screen() strings. MenuTests follows the Menu scene from the intro to the start
 * screen. LobbyTests opens Looby through its Menu helper and covers the shop, options, missions,
 * the exit dialog and the addresses that buttons open. Shop and option results are checked on the
 * Manager and in PlayerPrefs, and once in the file at PLAYERPREFS_PATH.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void IntroThenStartScreenThenATouchOpensTheLobby()
    {
        // At 1 s the intro shows; by 6 s the start screen asks for a touch, and a tap then opens
        // the lobby with label 0.
        Host.Start();
        Host.Wait(1);
        Assert.Equal("Menu: box Intro | box PubliS", Host.Screen());
        Host.Wait(5);
        Assert.Equal("Menu: box StartSkin | label Touch the screen | box PubliS", Host.Screen());
        Do("tap 640 360");
        Assert.Equal("Menu: box PubliS | box Lobby | label 0", Host.Screen());
    }

    [Fact]
    public void ATouchWhileTheTextIsHiddenDoesNotOpenTheLobby()
    {
        Host.Start();
        // At 5.3 s the Touch the screen label is hidden, and a tap then leaves the start screen
        // up.
        Host.Wait(5.3f);
        Assert.Equal("Menu: box StartSkin | box PubliS", Host.Screen());
        Do("tap 640 360");
        Assert.StartsWith("Menu: box StartSkin", Host.Screen());
    }
}

/// <summary>The lobby's panels, from "Looby" (bolintro), which opens on the lobby.</summary>
public class LobbyTests : Play
{
    // Taps, from the bottom-left corner, on the lobby's and the panels' buttons.
    const string Shop = "tap 300 300", Options = "tap 1000 300", Missions = "tap 1000 460", Exit = "tap 1000 100", Privacy = "tap 300 80";
    /// <summary>
    /// Shop item buttons from the highest (y 500) to the lowest (y 60), and the shop's close
    /// button.
    /// </summary>
    const string FirstAidKit = "tap 950 500", PistolAmmo = "tap 950 410", M16 = "tap 950 320", M16Ammo = "tap 950 240", Shotgun = "tap 950 150", ShotgunAmmo = "tap 950 60", CloseShop = "tap 1230 670";

    static Manager Menu(int gold = 0)
    {
        // Gold is seeded only when positive, so Menu() with no argument leaves any saved Oro as
        // is. One step runs before the Manager is returned.
        if (gold > 0) PlayerPrefs.SetInt("Oro", gold);
        Host.Start("Looby");
        Host.Wait(Host.Step);
        return Find<Manager>("Menu");
    }

    [Fact]
    public void TheShopSellsEachItemAtItsPriceAndSavesIt()
    {
        var m = Menu(5000);
        // 5000 buys all six items and leaves 80, so together they cost 4920. Every total is saved,
        // with Guns and Guns2 set to 1.
        Do(Shop, FirstAidKit, PistolAmmo, M16, M16Ammo, Shotgun, ShotgunAmmo);
        Assert.Equal((80, 1, 400, 400, 300), (m.Oro, m.FirstAid, m.Balas_Gun, m.Balas_m16, m.Balas_Shootgun));
        Assert.Equal((80, 1, 400, 400, 300, 1, 1), (PlayerPrefs.GetInt("Oro"), PlayerPrefs.GetInt("FirstAid"), PlayerPrefs.GetInt("Balas_Gun"),
            PlayerPrefs.GetInt("Balas_m16"), PlayerPrefs.GetInt("Balas_Shootgun"), PlayerPrefs.GetInt("Guns"), PlayerPrefs.GetInt("Guns2")));
        Assert.Equal("buysound", m.GetComponent<AudioSource>().clip.name);
        Assert.True(m.GetComponent<AudioSource>().isPlaying);
        Do(CloseShop);
        Assert.Equal("Looby: box Lobby | label 80", Host.Screen());
        // The PlayerPrefs file stores tab-separated type, key and value.
        Assert.Contains("int\tOro\t80", File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")));
    }

    [Fact]
    public void TooLittleGoldShowsTheNoticeAndBuysNothingUntilATouchClearsIt()
    {
        // 100 is too little for a kit, so the notice shows and nothing is bought until a tap
        // clears it; pistol ammo then costs 50, leaving 50.
        var m = Menu(100);
        Do(Shop, FirstAidKit);
        Assert.Contains("image MoneyButton", Host.Screen());
        Assert.Equal((100, 0), (m.Oro, m.FirstAid));
        Do("tap 100 650");
        Assert.DoesNotContain("image MoneyButton", Host.Screen());
        Do(PistolAmmo);
        Assert.Equal((50, 400), (m.Oro, m.Balas_Gun));
    }

    [Fact]
    public void TheM16AndTheShotgunAreBoughtOnce()
    {
        var m = Menu(10000);
        // Second taps on M16 and Shotgun charge nothing and show no notice, so the pair costs
        // 10000 - 5500 = 4500.
        Do(Shop, M16, M16, Shotgun, Shotgun);
        Assert.Equal(5500, m.Oro);
        Assert.DoesNotContain("image MoneyButton", Host.Screen());
    }

    [Fact]
    public void TheOptionsSliderSetsTheSensitivityAndClosingSavesIt()
    {
        var m = Menu();
        // A tap at x 819 on the slider gives 125, shown as 125.04; closing the panel saves it and
        // returns to the lobby.
        Do(Options, "tap 819 300");
        Assert.Equal(125, m.Aimsens, 0);
        Assert.Equal("Looby: box Options | slider 125.04", Host.Screen());
        Do("tap 1220 680");
        Assert.Equal(m.Aimsens, PlayerPrefs.GetFloat("Aimsens"));
        Assert.Equal("Looby: box Lobby | label 0", Host.Screen());
    }

    [Fact]
    public void ASensitivityOfZeroIsNotSaved()
    {
        var m = Menu();
        // A tap at x 518.4 gives 0, and 0 is not saved, so no Aimsens key exists.
        Do(Options, "tap 518.4 300", "tap 1220 680");
        Assert.Equal(0, m.Aimsens);
        Assert.False(PlayerPrefs.HasKey("Aimsens"));
    }

    [Fact]
    public void MissionOneLoadsItsLevelUnderTheLoadingScreenWhoseContinueRemovesTheMenu()
    {
        Menu();
        // The first mission button loads Level_1 under Loading. An immediate Continue tap leaves
        // the Menu object in place; a tap after 0.8 s removes it.
        Do(Missions, "tap 200 400");
        Assert.Equal("Level_1", Application.loadedLevelName);
        Assert.StartsWith("Level_1: box Loading", Host.Screen());
        Do("tap 640 180");
        Assert.NotNull(GameObject.Find("Menu"));
        Do("wait 0.8", "tap 640 180");
        Assert.Null(GameObject.Find("Menu"));
        Assert.DoesNotContain("box Loading", Host.Screen());
    }

    [Fact]
    public void ContinueShowsOnlyOnceAPlayerExists()
    {
        var m = Menu();
        // Loadlevel is forced in the lobby, where no player exists, so Continue sets starrutine
        // but keeps the Menu object.
        m.Loadlevel = true;
        Do("wait 1", "tap 640 180");
        Assert.True(m.starrutine);
        Assert.NotNull(GameObject.Find("Menu"));
    }

    [Fact]
    public void ALockedMissionLoadsNothingAndASavedOneOpens()
    {
        Menu();
        // Mission 2 shows lv2Off and loads nothing until Mision2 is saved as 2.
        Do(Missions, "tap 640 400");
        Assert.Equal("Looby", Application.loadedLevelName);
        Assert.Contains("image lv2Off", Host.Screen());
        PlayerPrefs.SetInt("Mision2", 2);
        Menu();
        Do(Missions, "tap 640 400");
        Assert.Equal("Level_2", Application.loadedLevelName);
    }

    [Fact]
    public void TheExitDialogOpensFromItsButtonAndFromEscapeAndQuitsOrReturns()
    {
        Menu();
        Do(Exit);
        Assert.Equal("Looby: box Exit", Host.Screen());
        // The tap at 1030 160 closes the dialog. Escape reopens it over the lobby, and the tap at
        // 200 180 quits, which Engine.Quit records.
        Do("tap 1030 160");
        Assert.Equal("Looby: box Lobby | label 0", Host.Screen());
        Do("key escape 0.1");
        Assert.Equal("Looby: box Lobby | label 0 | box Exit", Host.Screen());
        Assert.False(Engine.Quit);
        Do("tap 200 180");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void ThePrivacyButtonAndThePublicityPanelOpenTheirAddresses()
    {
        Menu();
        // Printed returns what the action wrote, here an open command for the privacy address.
        Assert.Equal("open http://www.studio.example/PrivacityRzero.html", Printed(Privacy).Trim());
        // Host.Start() alone starts Menu. Two taps on its publicity panel open the store address,
        // and a tap at 1200 90 closes the panel.
        Host.Start();
        Host.Wait(Host.Step);
        Assert.Equal("open market://details?id=com.examplestudio.slendergame", Printed("tap 300 300").Trim());
        Assert.Equal("open market://details?id=com.examplestudio.slendergame", Printed("tap 1000 400").Trim());
        Do("tap 1200 90");
        Assert.Equal("Menu: box Intro | box StartSkin", Host.Screen());
    }
}
