/*
 * Checks zombie behaviour in a loaded level. Each test calls Level(), places enemies with
 * Zombie(prefab, z, ...) or with Scenes.Zombie plus Instantiate, then moves simulated time on with
 * Host.Wait or scripted input with Do. It reads the results from the statics Manage.VidaPlayer and
 * Manage.Oro. The expected numbers assume the player stands at z 0, health starts at 100 and
 * Manage.Oro starts at 0.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : Play
{
    /// <summary>
    /// Straight-line distance from the zombie to the player, height included, used to see where an
    /// attack starts.
    /// </summary>
    static float Distance(GameObject zombie) => Vector3.Distance(zombie.transform.position, Player.position);

    /// <summary>
    /// Columns: prefab, expected agent speed, damage per attack, pistol shots that kill it, and the
    /// reward added to Manage.Oro.
    /// </summary>
    [Theory]
    [InlineData("zombieN1", 0.5f, 7, 4, 15)]
    [InlineData("zombieM1", 0.9f, 9, 6, 32)]
    [InlineData("zombieA1", 1.6f, 14, 8, 40)]
    public void AZombieIdlesUntilAPlayerExistsWalksUpAttacksAndPaysWhenShotDead(string prefab, float speed, int damage, int shots, int reward)
    {
        Level();
        // With no Player-tagged object the zombie is expected to find no target and stay at its
        // spawn z of 8.
        GameObject.Find("Player").tag = "Untagged";
        var idle = Zombie(prefab, 8);
        Host.Wait(1);
        Assert.Equal(8, idle.transform.position.z);
        // The idle zombie is removed before the tag comes back, so the later FindWithTag("Enemy")
        // checks see only the walker.
        Object.Destroy(idle);
        GameObject.Find("Player").tag = "Player";
        var zombie = Zombie(prefab, 12);
        Host.Wait(1);
        Assert.Equal(speed, zombie.GetComponent<NavMeshAgent>().speed);
        // One second at the agent speed closes that much of the gap; zombieM1 goes from 12 to
        // about 11.1, compared to one decimal place.
        Assert.Equal(12 - speed, zombie.transform.position.z, 1);
        // Shots are 0.2 s apart, and the data's shot count is expected to kill it.
        for (int i = 0; i < shots; i++) Do(Fire, "wait 0.2");
        // One more step lets the death pay out before Manage.Oro is read.
        Host.Wait(Host.Step);
        Assert.Equal(reward, Manage.Oro);
        // A dead zombie's capsule is expected to shrink to radius 0, so later rays pass through
        // it.
        Assert.Equal(0, zombie.GetComponent<CapsuleCollider>().radius);
        // The body is still tagged Enemy 4.5 s after the death and is gone by 5 s.
        Host.Wait(4.5f);
        Assert.NotNull(GameObject.FindWithTag("Enemy"));
        Host.Wait(0.5f);
        Assert.Null(GameObject.FindWithTag("Enemy"));
        Zombie(prefab, 5);
        // A fresh zombie at z 5 walks in, and the loop gives it up to 400 steps to land one
        // attack.
        for (int i = 0; i < 400 && Manage.VidaPlayer == 100; i++) Host.Wait(Host.Step);
        Assert.Equal(100 - damage, Manage.VidaPlayer);
        // Either the bleeding flag is still set or the overlay is still visible, depending on
        // where the loop stopped.
        Assert.True(Manage.sangrando || Find<Manage>("Manager").BloodGUI.color.a > 0);
    }

    /// <summary>
    /// Columns: prefab, reward for a pistol kill, and reward for a kill whose last hit was
    /// ShootgunDMG.
    /// </summary>
    [Theory]
    [InlineData("zombieN1", 15, 20)]
    [InlineData("zombieM1", 32, 25)]
    [InlineData("zombieA1", 40, 30)]
    public void TheRewardForANormalAndAShotgunKillIsPaidOnceAndTheLatestHitPicksIt(string prefab, int normal, int shotgun)
    {
        Level();
        var zombie = Zombie(prefab, 15);
        // Three 100-point shotgun hits, one step apart, must pay the shotgun reward once and not
        // three times.
        for (int i = 0; i < 3; i++) { zombie.transform.SendMessage("ShootgunDMG", 100); Host.Wait(Host.Step); }
        Assert.Equal(shotgun, Manage.Oro);
        zombie = Zombie(prefab, 6, 0, -0.5f);
        // A 1-point shotgun hit comes first and pistol fire then finishes the zombie, so the
        // pistol reward is added; zombieN1 ends at 20 + 15 = 35.
        zombie.transform.SendMessage("ShootgunDMG", 1);
        for (int i = 0; i < 5; i++) Do(Fire, "wait 0.2");
        Assert.Equal(shotgun + normal, Manage.Oro);
    }

    [Fact]
    public void ADeadZombiesColliderIsNeverHit()
    {
        Level();
        var zombie = Zombie("zombieN1", 5).GetComponent<Enemy_1_health>();
        // Damage of 100 kills it outright before any shot is fired.
        zombie.transform.SendMessage("Damage", 100);
        Do("wait 0.5", Fire);
        // Health stays at 0 and no Blood clone appears, so the later shot did not register on the
        // corpse.
        Assert.Equal(0, zombie.health);
        Assert.Null(GameObject.Find("Blood(Clone)"));
    }

    [Theory]
    [InlineData("zombieN1", 7)]
    [InlineData("zombieM1", 9)]
    [InlineData("zombieA1", 14)]
    public void NoZombieAttacksOrWalksWhileFlinching(string prefab, int damage)
    {
        Level();
        var zombie = Zombie(prefab, 1);
        // A zombie at z 1 starts inside its range and lands its first attack within 0.9 s.
        Host.Wait(0.9f);
        Assert.Equal(100 - damage, Manage.VidaPlayer);
        // A 1-point hit starts the flinch: no attack may land in the next 0.3 s, but one must have
        // landed 0.7 s after the hit.
        zombie.transform.SendMessage("Damage", 1);
        Host.Wait(0.3f);
        Assert.Equal(100 - damage, Manage.VidaPlayer);
        Host.Wait(0.4f);
        Assert.Equal(100 - 2 * damage, Manage.VidaPlayer);
        // A zombie at z 10 is walking after 0.5 s; once hit, its z must hold, rounded to whole
        // units, over 0.3 s.
        var far = Zombie(prefab, 10);
        Host.Wait(0.5f);
        far.transform.SendMessage("Damage", 1);
        Host.Wait(Host.Step);
        float z = far.transform.position.z;
        Host.Wait(0.3f);
        Assert.Equal(z, far.transform.position.z, 0);
    }

    [Theory]
    [InlineData("zombieN1", 1.3f, 7)]
    [InlineData("zombieM1", 1.3f, 9)]
    [InlineData("zombieA1", 1.3f, 14)]
    [InlineData("Tyrant", 1.5f, 15)]
    public void AZombieAttacksOnlyInsideItsRangeForItsDamageOncePerAttackClip(string prefab, float range, int damage)
    {
        Level();
        var zombie = Zombie(prefab, 6);
        while (Manage.VidaPlayer == 100) Host.Wait(Host.Step);
        // The first hit must come from between range - 0.15 and range, e.g. 1.15 to 1.3 for the
        // walkers.
        Assert.InRange(Distance(zombie), range - 0.15f, range);
        Assert.Equal(100 - damage, Manage.VidaPlayer);
        // The next attack has not landed after 0.9 s but has landed by 1.1 s, so there is one
        // attack per clip.
        Host.Wait(0.9f);
        Assert.Equal(100 - damage, Manage.VidaPlayer);
        Host.Wait(0.2f);
        Assert.Equal(100 - 2 * damage, Manage.VidaPlayer);
    }

    [Fact]
    public void TheToxicZombieWalksTenSecondsThenRunsTenAndPaysFifty()
    {
        Level();
        var toxic = Zombie("Tyrant", 60);
        Host.Wait(1);
        // Phase one walks at 0.8; after 10.5 s the test expects phase two, running at 3.4.
        Assert.Equal((0.8f, true), (toxic.GetComponent<NavMeshAgent>().speed, toxic.GetComponent<IA_Toxic>().fase1));
        Host.Wait(9.5f);
        Assert.Equal((3.4f, true), (toxic.GetComponent<NavMeshAgent>().speed, toxic.GetComponent<IA_Toxic>().fase2));
        Assert.Equal(1800, toxic.GetComponent<Toxic_health>().health);
        // 1000 + 800 equals its 1800 health, so two hits kill it, and one step later 50 is paid.
        toxic.transform.SendMessage("Damage", 1000);
        toxic.transform.SendMessage("Damage", 800);
        Host.Wait(Host.Step);
        Assert.Equal(50, Manage.Oro);
    }

    [Fact]
    public void TheRakeStandsStillForThreeSecondsThenRunsAndAttacksForTwoASecond()
    {
        // The Rake in level 6 is still at z 80 after 2.9 s.
        Level(6);
        var rake = GameObject.Find("Rake");
        Host.Wait(2.9f);
        Assert.Equal(80, rake.transform.position.z);
        Host.Wait(1);
        // By 3.9 s it runs at 3.5, has moved toward the player and plays Rake_Run.
        Assert.Equal(3.5f, rake.GetComponent<NavMeshAgent>().speed);
        Assert.True(rake.transform.position.z < 78);
        Assert.True(Find<Animation>("The_Rake").IsPlaying("Rake_Run"));
        // Moved next to the player, it hits for 2 within one step and again after 1.1 s.
        rake.transform.position = new Vector3(0, 0, 2);
        Host.Wait(Host.Step);
        Assert.Equal(98, Manage.VidaPlayer);
        Host.Wait(1.1f);
        Assert.Equal(96, Manage.VidaPlayer);
    }

    [Fact]
    public void TheCopyZombieChasesAndAttacksForNine()
    {
        Level();
        // Built from the copy AI with three walk clips and placed at z 3 directly, rather than
        // through Zombie().
        var copy = Scenes.Zombie<IA_BasicaCopy, Enemy_1_health, Enemy_1_head>("copy", "Walk_1", "Walk_2", "Walk_3");
        var zombie = (GameObject)Object.Instantiate(copy, new Vector3(0, 0, 3), Quaternion.identity);
        Host.Wait(1);
        Assert.Equal(0.5f, zombie.GetComponent<NavMeshAgent>().speed);
        while (Manage.VidaPlayer == 100) Host.Wait(Host.Step);
        // Its attack takes 9 and lands from less than 1.3 units away.
        Assert.Equal(91, Manage.VidaPlayer);
        Assert.True(Distance(zombie) < 1.3f);
    }

    [Fact]
    public void ZombiesSoundAnAttackClipWhenSilentAndTheDeathClip()
    {
        Level();
        var sfx = Find<SFX_Zombie_1>("SFX_Zombie");
        var sound = sfx.GetComponent<AudioSource>();
        // A zombie at z 1 makes the shared SFX_Zombie source pick one of its Ataqs clips and play
        // it.
        Zombie("zombieN1", 1);
        Host.Wait(Host.Step);
        AudioClip attack = sound.clip;
        Assert.Contains(attack, sfx.Ataqs);
        Assert.True(sound.isPlaying);
        // While that clip plays, further Zattack1 calls must keep it.
        for (int i = 0; i < 10; i++) { sfx.Zattack1(); Assert.Same(attack, sound.clip); }
        // Zdead1 switches to the death clip even though the attack clip is still playing.
        sfx.Zdead1();
        Assert.Equal(("Clip_Dead_1", true), (sound.clip.name, sound.isPlaying));
    }
}
