/*
 * Drives the weapon and movement scripts through simulated touches, keys and frames on a freshly
 * started level, then checks the numbers they leave behind: yaw and pitch from right-half drags,
 * position from the left pad, magazine and reserve counts, enemy health, spawned effects and
 * on-screen labels. Each test starts from the state that the Play base class resets. Helpers place
 * zombies from the spawner's prefabs in front of the player, and arrow taps switch to the weapon
 * unlocked through PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

public class WeaponTests : Play
{
    /// <summary>
    /// Heading in degrees from the forward vector: 0 faces +z and 90 faces +x.
    /// </summary>
    static float Yaw(Transform t) => (float)(Math.Atan2(t.forward.x, t.forward.z) * 180 / Math.PI);

    [Fact]
    public void DraggingOnTheRightHalfTurnsThePlayerSlowerInAimViewAndNotAfterTheEnd()
    {
        Level();
        var aim = Find<Aim>("Player");
        Do("touch 900 400 1 0 0.5");
        // 15 * 70 / 30 = 35 degrees of turn for this drag.
        Assert.Equal(15 * 70 / 30f, Yaw(Player), 2);
        Do("touch 900 400 0 -1 0.5");
        // The vertical drag tilts only the camera pivot, so pitch is read from its forward.y.
        Assert.Equal(-15 * 70 / 30f, (float)(Math.Asin(aim.CamaraPivot.forward.y) * 180 / Math.PI), 2);
        Do(AimView, "touch 900 400 -1 0 0.5");
        // Aim view cuts the turn speed by 65 percent, from 70 to 24.5, so the expected yaw is 15 *
        // 24.5 / 30 = 12.25 degrees.
        Assert.Equal(15 * (70 - 70 * 65 / 100f) / 30f, Yaw(Player), 2);
        aim.Endgame = true;
        Do("touch 900 400 1 0 0.5");
        // With Endgame set, the same drag leaves the yaw at 12.25.
        Assert.Equal(15 * (70 - 70 * 65 / 100f) / 30f, Yaw(Player), 2);
    }

    [Fact]
    public void DraggingTheLeftPadMovesThePlayerWhereItFacesUntilTheGameEnds()
    {
        Level();
        var move = Find<FirstPersonControl>("Player");
        // Facing +x, so forward motion shows up on x and z stays near 0.
        Player.rotation = Quaternion.Euler(0, 90, 0);
        Do("touch 192 310 0 0 1");
        // 4 * 118 / 128 ≈ 3.69 units.
        Assert.Equal(30 * 4 * (310 - 192) / 128f / 30, Player.position.x, 2);
        Assert.Equal(0, Player.position.z, 3);
        move.OnEndGame();
        Do("touch 192 310 0 0 1");
        // After OnEndGame the pad is ignored and x stays at 3.69.
        Assert.Equal(3.69f, Player.position.x, 2);
        move.OnGame();
        Do("touch 100 192 0 0 1");
        Assert.Equal(3.69f, Player.position.x, 2);
        // The sideways drag moves along z by 4 * 92 / 128 ≈ 2.88, while x stays at 3.69.
        Assert.Equal(4 * 92 / 128f, Player.position.z, 1);
    }

    [Fact]
    public void ThePistolShootsReloadsAimsWalksAndFlashes()
    {
        var m = Level();
        var pistol = Find<Pistola>("Gun_A");
        var zombie = Zombie("zombieN1", 5).GetComponent<Enemy_1_health>();
        Host.Frame(TouchPhase.Began, 970, 240, 0, 0);
        Assert.True(pistol.muzzleFlash.enabled);
        Host.Frame(TouchPhase.Ended, 970, 240, 0, 0);
        Assert.False(pistol.muzzleFlash.enabled);
        // One pistol hit takes 25 of the zombie's 100 health, and the magazine drops from 17 to
        // 16.
        Assert.Equal((75, 16), (zombie.health, Pistola.Clips));
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.Contains("label 16 / 200", Host.Screen());
        Assert.Equal("ShootOne", pistol.GetComponent<AudioSource>().clip.name);
        Do("wait 0.2", Reload);
        // Reloading 16 rounds takes 1 from the 200 reserve.
        Assert.Equal((17, 199), (Pistola.Clips, Manage.Balas_Gun));
        Do(AimView);
        Assert.Equal((45f, true), (pistol.Camplayer.fieldOfView, Find<Aim>("Player").Vision));
        Assert.DoesNotContain("image Aimtexture", Host.Screen());
        Do(AimView);
        Assert.Equal((66f, false), (pistol.Camplayer.fieldOfView, Find<Aim>("Player").Vision));
        Do("wait 1.5");
        Host.Frame(TouchPhase.Began, 192, 250, 0, 0);
        Host.Frame(TouchPhase.Moved, 193, 250, 1, 0);
        Assert.Equal((true, 0.5f), (pistol.GetComponent<Animation>().IsPlaying("Gun_Walk"), pistol.GetComponent<Animation>()["Gun_Walk"].speed));
        Host.Frame(TouchPhase.Ended, 193, 250, 0, 0);
        Assert.Equal(0, pistol.GetComponent<Animation>()["Gun_Walk"].speed);
    }

    [Fact]
    public void ABodyHitSendsTheBodyDamageAndAHeadHitTheHeadDamage()
    {
        PlayerPrefs.SetInt("Guns", 1);
        // Each row gives the arrow taps that pick the weapon, then its body and head damage
        // against a zombie with 200 health. The second shot lands on the head because the zombie
        // is lowered by 0.5.
        foreach (var (arrows, body, head) in new[] { (0, 25, 55), (1, 45, 70) })
        {
            Level();
            for (int i = 0; i < arrows; i++) Do(Arrow, "wait 0.1");
            var low = Zombie("zombieA1", 5).GetComponent<Enemy_Avanzado_health>();
            Do(Fire, "wait 0.5");
            low.transform.position = new Vector3(0, -0.5f, 5);
            Do(Fire);
            Assert.Equal(200 - body - head, low.health);
        }
    }

    [Fact]
    public void ATapWithinTheGateFiresNothing()
    {
        Level();
        // The second tap comes too soon after the first and is dropped, so only one round leaves
        // the 17.
        Do(Fire, Fire);
        Assert.Equal(16, Pistola.Clips);
        Do("wait 0.2", Fire);
        Assert.Equal(15, Pistola.Clips);
    }

    [Fact]
    public void ATapOnAnEmptyMagazineReloadsInsteadOfFiring()
    {
        Level();
        var zombie = Zombie("zombieN1", 5).GetComponent<Enemy_1_health>();
        Host.Wait(Host.Step);
        Pistola.Clips = 0;
        Do(Fire);
        // A reload of 17 from a 200 reserve leaves 183, and the zombie keeps its full 100.
        Assert.Equal((17, 183, 100), (Pistola.Clips, Manage.Balas_Gun, zombie.health));
    }

    [Fact]
    public void AReloadTakesNoMoreThanTheMagazineLacksOrTheReserveHolds()
    {
        // Rows are (reserve, magazine, magazine after, reserve after). For example, 5 in the
        // magazine needs 12 more, so 200 becomes 188, while a reserve of 4 can only lift 3 to 7.
        foreach (var (reserve, clips, afterClips, afterReserve) in new[] { (200, 5, 17, 188), (16, 0, 16, 0), (4, 3, 7, 0), (5, 14, 17, 2), (0, 3, 3, 0) })
        {
            Level();
            Manage.Balas_Gun = reserve;
            Pistola.Clips = clips;
            Do(Reload);
            Assert.Equal((afterClips, afterReserve), (Pistola.Clips, Manage.Balas_Gun));
        }
        PlayerPrefs.SetInt("Guns2", 1);
        Level();
        Do(Arrow, "wait 0.1");
        Manage.Balas_Shootgun = 7;
        ShotgunJS.Clips = 3;
        Do(Reload);
        // The shotgun magazine holds 8, so 3 takes 5 and the reserve falls from 7 to 2.
        Assert.Equal((8, 2), (ShotgunJS.Clips, Manage.Balas_Shootgun));
    }

    [Fact]
    public void TheM16FiresAutomaticallyWhileTheTouchIsHeldStopsAfterItEndsAndReloadsWhenEmpty()
    {
        PlayerPrefs.SetInt("Guns", 1);
        Level();
        Do(Arrow, "wait 0.1");
        var zombie = Zombie("zombieA1", 5).GetComponent<Enemy_Avanzado_health>();
        Do(Fire);
        // The M16 starts with 33 rounds, and one body hit takes 45 of 200.
        Assert.Equal((32, 155), (M_16.Clips, zombie.health));
        Do("wait 1.2", "touch 970 240 0 0 1", "wait 1.5");
        int held = M_16.Clips;
        Assert.InRange(held, 10, 29);
        Do("wait 1");
        Assert.Equal(held, M_16.Clips);
        M_16.Clips = 3;
        // Holding the touch empties the 3 rounds, after which a full reload to 33 follows.
        Do("touch 970 240 0 0 1");
        Assert.Equal(33, M_16.Clips);
        Assert.InRange(Manage.Balas_m16, 160, 168);
        Assert.False(Find<M_16>("M16_ani").Onmachine);
        var sound = Find<AudioSource>("M16_ani");
        Do("wait 1", Fire, "wait 0.5", Reload);
        Assert.Equal(("ReloadClip", true), (sound.clip.name, sound.isPlaying));
        Do("wait 1.2");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void EachShotgunRayReachesItsOwnTarget()
    {
        PlayerPrefs.SetInt("Guns2", 1);
        foreach (var x in new[] { -0.7f, 0, 0.7f })
        {
            Level();
            Do(Arrow, "wait 0.1");
            var zombie = Zombie("zombieN1", 10, x).GetComponent<Enemy_1_health>();
            Do(Fire, Fire);
            // Only the first tap passes the gate, so 8 becomes 7. That one shot takes all 100
            // health and adds 20 to Manage.Oro at each x offset.
            Assert.Equal((0, 7, 20), (zombie.health, ShotgunJS.Clips, Manage.Oro));
            Assert.NotNull(GameObject.Find("Blood(Clone)"));
            Manage.Oro = 0;
        }
    }

    [Fact]
    public void ARayThatMissesEveryEnemyMakesSparksAndDamagesNothing()
    {
        Level();
        var zombie = Zombie("zombieN1", 8).GetComponent<Enemy_1_health>();
        // A wall at z = 3 stands between the player and the zombie at z = 8.
        Scenes.Obj("Wall", null, 0, 0, 3).AddComponent<CapsuleCollider>();
        Do(Fire);
        Assert.Equal(100, zombie.health);
        Assert.NotNull(GameObject.Find("Sparks(Clone)"));
        Assert.Null(GameObject.Find("Blood(Clone)"));
    }

    [Fact]
    public void TheOlderPistolHasItsOwnMagazineDamageAndLabel()
    {
        Level();
        GameObject.Find("Gun_A").SetActive(false);
        var copy = Scenes.Weapon<PistolaCopy>("Copy", Find<Camera>("Camplayer"), null, null);
        copy.Clips = 17;
        var zombie = Zombie("zombieA1", 5).GetComponent<Enemy_Avanzado_health>();
        Do(Fire, "wait 0.5");
        zombie.transform.position = new Vector3(0, -0.5f, 5);
        Do(Fire);
        // The copy does 15 to the body and 50 to the head.
        Assert.Equal(200 - 15 - 50, zombie.health);
        Assert.Contains("label Balas_Gun 15 / 200", Host.Screen());
        copy.Clips = 5;
        Manage.Balas_Gun = 16;
        Do("wait 0.5", Reload);
        // Its magazine is an instance field, and the reload of 12 leaves 16 - 12 = 4 in reserve.
        Assert.Equal((17, 4), (copy.Clips, Manage.Balas_Gun));
    }

    [Fact]
    public void TheMachineGunFiresBulletsWhileFire1IsHeldAndEachGoesHalfASecondLater()
    {
        Level();
        Do("key Fire1 1");
        // One second with Fire1 held should print between 3 and 9 shots.
        Assert.Matches("label Shots fired: [3-9] ", Host.Screen());
        var bullet = GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody>();
        Assert.Equal(75, bullet.velocity.z, 2);
        Do("wait 1");
        // A second later every bullet has been removed.
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }
}
