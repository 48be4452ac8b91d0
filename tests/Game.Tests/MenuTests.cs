using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void IntroThenStartScreenThenATouchOpensTheLobby()
    {
        Host.Start();
        Host.Wait(1);
        Assert.Equal("Menu: box Intro", Host.Screen());
        Host.Wait(5);
        Assert.Equal("Menu: box StartSkin | label Touch the screen", Host.Screen());
        Do("tap 640 360");
        Assert.Equal("Menu: box Lobby | label 0", Host.Screen());
    }

    [Fact]
    public void ATouchWhileTheTextIsHiddenDoesNotOpenTheLobby()
    {
        Host.Start();
        Host.Wait(5.3f);
        Assert.Equal("Menu: box StartSkin", Host.Screen());
        Do("tap 640 360");
        Assert.StartsWith("Menu: box StartSkin", Host.Screen());
    }
}
