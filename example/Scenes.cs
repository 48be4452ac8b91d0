// The host's part: builds, in code, what each scene the scripts load must hold for them to run
// (shared/SCENES.md). Art is a blank placeholder named after the inspector field it fills.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Engine.BuildScene calls Build after destroying every object that was not kept. When Build
/// returns, each new root object goes live and gets Awake and OnEnable, except those that
/// Engine.Prefab has already marked as assets.
/// </summary>
public static class Scenes
{
    /// <summary>By build index: Application.LoadLevel(0) is the menu with the intro.</summary>
    public static readonly string[] Names = { "Menu", "Looby", "Level_1", "Level_2", "Level_3", "Level_4", "Level_5", "Level_6" };

    /// <summary>
    /// These are the field types that Fill treats as art. Each one needs a parameterless
    /// constructor and a public field called name, because Fill creates it with Activator and sets
    /// that field by reflection.
    /// </summary>
    private static readonly Type[] Art = { typeof(Texture2D), typeof(GUISkin), typeof(GUIStyle), typeof(AudioClip), typeof(AnimationClip) };

    public static void Build(string name)
    {
        // Any other name must be Level_ followed by an integer: Level_3 gives Level(3), and
        // anything else makes int.Parse throw.
        if (name == "Menu" || name == "Looby")
            Menu(name == "Looby");
        else
            Level(int.Parse(name.Substring("Level_".Length)));
    }

    /// <summary>Fills each empty art field as the inspector would, with a blank asset named after the field.</summary>
    public static T Fill<T>(T component)
    {
        // Only public fields of an art type that are still null are filled, so a value from a
        // field initialiser or an earlier assignment is kept.
        foreach (var field in component.GetType().GetFields().Where(f => Art.Contains(f.FieldType) && f.GetValue(component) == null))
        {
            // Each field gets its own new instance, so two fields of the same type never share an
            // asset.
            object art = Activator.CreateInstance(field.FieldType);
            // The asset takes the field's name, so what GUI draws (image, box) shows which field
            // the art came from.
            field.FieldType.GetField("name").SetValue(art, field.Name);
            field.SetValue(component, art);
        }
        return component;
    }

    /// <summary>
    /// This does nothing when the type has no public field of that name. That lets Weapon and
    /// Zombie set every name on every script type; a value of the wrong type still makes SetValue
    /// throw.
    /// </summary>
    public static void Set(object component, string field, object value) => component.GetType().GetField(field)?.SetValue(component, value);

    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        // The position is local to parent, which is set first; with no parent it is the world
        // position.
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// A trigger capsule is one that Engine sends OnTriggerEnter and OnTriggerExit to; centre lifts
    /// the capsule along y only.
    /// </summary>
    private static CapsuleCollider Capsule(GameObject o, float radius, float height, float centre, bool trigger = false)
    {
        var c = o.AddComponent<CapsuleCollider>();
        c.radius = radius;
        c.height = height;
        c.center = new Vector3(0, centre, 0);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>The menu object, not named "Manager": it lives on into the levels, where Level_1 looks that name up.</summary>
    public static void Menu(bool looby)
    {
        var o = Obj("Menu");
        o.AddComponent<AudioSource>();
        // Fill runs here, before the Engine wakes the object after Build returns, so Awake already
        // sees the blank art.
        var m = Fill(o.AddComponent<Manager>());
        m.Balas_m16 = m.Balas_Gun = m.Balas_Shootgun = 200;
        // bolintro and Publicity are always opposite: Looby gets bolintro, Menu gets Publicity.
        m.bolintro = looby;
        m.Publicity = !looby;
    }

    public static void Level(int mision)
    {
        // Blood, sparks and the bullet are taken out of the scene by Engine.Prefab. Resources.Load
        // finds the bullet by Bullet or Bullet_M16; blood and sparks are reached only through the
        // weapons' Blood and Sparks fields.
        var blood = Obj("Blood");
        var sparks = Obj("Sparks");
        var bullet = Obj("Bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Bullet_M16>();
        Engine.Prefab(blood);
        Engine.Prefab(sparks);
        Engine.Prefab(bullet, "Bullet", "Bullet_M16");

        var player = Obj("Player");
        player.tag = "Player";
        // The capsule is centred 1 up and 2 tall, so it spans y 0 to 2 and can reach the exit and
        // spawn triggers, which are centred 1 up.
        Capsule(player, 0.4f, 2, 1);
        // The camera hangs under the pivot, 1 up, which Aim turns as CamaraPivot; every weapon and
        // the MachineGun hang under the camera, so they follow both.
        var pivot = Obj("CamaraPivot", player.transform, 0, 1);
        var cam = Obj("Camplayer", pivot.transform).AddComponent<Camera>();
        player.AddComponent<Aim>().CamaraPivot = pivot.transform;
        player.AddComponent<FirstPersonControl>();
        Weapon<Pistola>("Gun_A", cam, blood, sparks);
        Weapon<M_16>("M16_ani", cam, blood, sparks);
        var shotgun = Weapon<ShotgunJS>("Shotgun_A", cam, blood, sparks);
        // Two children of the shotgun's Pivote, turned 4 degrees either side about y.
        shotgun.Angulo_1 = Obj("Angulo_1", shotgun.Pivote).transform;
        shotgun.Angulo_1.localRotation = Quaternion.Euler(0, -4, 0);
        shotgun.Angulo_2 = Obj("Angulo_2", shotgun.Pivote).transform;
        shotgun.Angulo_2.localRotation = Quaternion.Euler(0, 4, 0);
        var gun = Obj("MachineGun", cam.transform).AddComponent<MachineGun>();
        gun.muzzleTransform = gun.transform;

        // The inset spans x and y from 64 up to 320 pixels. FirstPersonControl reads a touch at
        // (256, 192) as side (256 - 64 - 128) / 128 = 0.5 and ahead 0.
        Obj("LeftTouchPad").AddComponent<GUITexture>().pixelInset = new Rect(64, 64, 256, 256);
        // As built, these have a zero-size inset, which Rect.Contains never matches, since it
        // needs x < x + 0.
        foreach (var name in new[] { "FireButton", "ReloadButton", "AimButton", "EndPhaseleft", "EndPhaseRigth", "FirstAid", "Blood_Screen", "Flecha_GUI", "GUI_Blood" })
            Obj(name).AddComponent<GUITexture>();
        GameObject.Find("GUI_Blood").AddComponent<Blood_GUI>();
        Obj("CamDead").AddComponent<Camera>();

        var manager = Obj("Manager");
        manager.AddComponent<AudioSource>();
        Fill(manager.AddComponent<Manage>());
        foreach (var name in new[] { "SFX_Zombie", "SFX_Zombie2", "SFX_Zombie3" })
        {
            var sfx = Obj(name);
            sfx.AddComponent<AudioSource>();
            // The attack clips Ataq_1 to Ataq_5 are set after Fill; Fill leaves array fields
            // alone, since AudioClip[] is not an Art type.
            Fill(sfx.AddComponent<SFX_Zombie_1>()).Ataqs = Enumerable.Range(1, 5).Select(i => new AudioClip { name = "Ataq_" + i }).ToArray();
        }

        // Waves N and N + 4 on the way from the player (z 0) to the exit (z 40).
        var waves = new[] { Spawn(mision, 10), Spawn(mision + 4, 20) };
        // Basic and medium zombies get these five actions, advanced ones Run_1 and Run_2, and the
        // Tyrant an empty array.
        string[] walks = { "Walk_1", "Walk_2", "Walk_3", "Walk_4", "Walk_5" };
        foreach (var wave in waves)
        {
            // Each wave gets its own zombie prefabs in zombieN1 to zombieN4 (i < 5), zombieM1 to
            // zombieM5 and zombieA1 to zombieA5.
            for (int i = 1; i <= 5; i++)
            {
                if (i < 5) Set(wave, "zombieN" + i, Zombie<IA_Basica, Enemy_1_health, Enemy_1_head>("zombieN" + i, walks));
                Set(wave, "zombieM" + i, Zombie<IA_Media, Enemy_Medio_health, Enemy_Medio_head>("zombieM" + i, walks));
                Set(wave, "zombieA" + i, Zombie<IA_Avanzada, Enemy_Avanzado_health, Enemy_Avanzado_head>("zombieA" + i, "Run_1", "Run_2"));
            }
            wave.Tyrant = Zombie<IA_Toxic, Toxic_health, Toxic_head>("Tyrant");
            wave.Tyrant.AddComponent<AudioSource>();
        }

        // The exit trigger is at z 40, past both waves, and its Level_1 gets this level's number.
        var exit = Obj("Exit", null, 0, 0, 40);
        Capsule(exit, 2, 4, 1, true);
        exit.AddComponent<AudioSource>();
        Fill(exit.AddComponent<Level_1>()).MisionLvl = mision;
        // The door at z 5 comes before the first wave's trigger at z 10, and the corridor at z 30
        // after the second's at z 20.
        Door<Opern_Door_L>("Door_L", 5);
        Door<Opern_Corredor>("Corredor", 30);
        // The Renderer and Texture_Offset go on the same Floor object, which scrolls at 0.1 along
        // x.
        Obj("Floor").AddComponent<Renderer>().gameObject.AddComponent<Texture_Offset>().scrollSpeedX = 0.1f;

        // Not tagged Enemy: nothing can kill it.
        if (mision == 6)
        {
            // Only level 6 has the Rake, at z 80, past the exit; its animated model is a child.
            var rake = Obj("Rake", null, 0, 0, 80);
            rake.AddComponent<NavMeshAgent>();
            rake.AddComponent<IA_Rake>().myTransform = rake.transform;
            var body = Obj("The_Rake", rake.transform);
            body.AddComponent<Animation>();
            body.AddComponent<Rake_Ani>();
        }
    }

    /// <summary>A weapon under the camera with its hip and aim-view models, muzzle flashes, Pivote and prefabs.</summary>
    public static T Weapon<T>(string name, Camera cam, GameObject blood, GameObject sparks) where T : MonoBehaviour, new()
    {
        // The same field names are set on every weapon type; Set skips any that T lacks, so one
        // builder serves Pistola, M_16 and ShotgunJS.
        var o = Obj(name, cam.transform);
        o.AddComponent<Animation>();
        o.AddComponent<AudioSource>();
        var hip = Obj("Hip", o.transform);
        var view = Obj("AimView", o.transform);
        var w = Fill(o.AddComponent<T>());
        Set(w, "Camplayer", cam);
        Set(w, "PistolaVision", view);
        // Both hh and Pistola point at the same hip model.
        Set(w, "hh", hip);
        Set(w, "Pistola", hip);
        Set(w, "muzzleFlash", Obj("MuzzleFlash", hip.transform).AddComponent<Renderer>());
        Set(w, "muzzleFlashV", Obj("MuzzleFlashV", view.transform).AddComponent<Renderer>());
        Set(w, "Blood", blood);
        Set(w, "Sparks", sparks);
        Set(w, "Pivote", Obj("Pivote", o.transform).transform);
        return w;
    }

    /// <summary>A zombie prefab: tag Enemy, its scripts, a standing collider and a head child (tag Enemy_Head).</summary>
    public static GameObject Zombie<TAi, THealth, THead>(string name, params string[] actions)
        where TAi : MonoBehaviour, new() where THealth : MonoBehaviour, new() where THead : MonoBehaviour, new()
    {
        var o = Obj(name);
        o.tag = "Enemy";
        o.AddComponent<Animation>();
        o.AddComponent<NavMeshAgent>();
        // The body spans y 0.75 ± 0.585, about 0.165 to 1.335, and the head capsule at 1.5 spans
        // 1.35 to 1.65, so the two do not overlap.
        Capsule(o, 0.3f, 1.17f, 0.75f);
        Set(Fill(o.AddComponent<TAi>()), "actions", actions);
        o.AddComponent<THealth>();
        var head = Obj("Head", o.transform, 0, 1.5f);
        head.tag = "Enemy_Head";
        Capsule(head, 0.15f, 0.3f, 0);
        head.AddComponent<THead>();
        // This is called last because Prefab marks the whole tree at once, children included.
        Engine.Prefab(o);
        return o;
    }

    private static Instantiate Spawn(int level, float z)
    {
        // The point sits 10 past the trigger: on level 1, waves 1 and 5 trigger at z 10 and 20 and
        // spawn at z 20 and 30. Names carry the level, so the two waves differ.
        var o = Obj("Spawn_" + level, null, 0, 0, z);
        Capsule(o, 2, 4, 1, true);
        var spawn = o.AddComponent<Instantiate>();
        spawn.level = level;
        spawn.Instanpoint = Obj("Instanpoint_" + level, null, 0, 0, z + 10).transform;
        return spawn;
    }

    /// <summary>A trigger child with the door script and its sound under a root with the Animation.</summary>
    private static void Door<T>(string name, float z) where T : MonoBehaviour, new()
    {
        var door = Obj(name, null, 0, 0, z);
        door.AddComponent<Animation>();
        var trigger = Obj(name + "_Trigger", door.transform);
        // The same shape as the exit and spawn triggers: radius 2, height 4, centred 1 up.
        Capsule(trigger, 2, 4, 1, true);
        trigger.AddComponent<AudioSource>();
        Fill(trigger.AddComponent<T>());
    }
}
