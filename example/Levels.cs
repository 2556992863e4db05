/*
 * Register fills SceneManager's build list with a title scene and two levels, and Engine.Load
 * calls a scene's builder when a load of its index comes due. Level lays out a level with four
 * helpers. Obj places a named object, Solid adds a sphere trigger and, if asked, a gravity-free
 * Rigidbody, Prefab pulls an object out of the scene through Engine.Prefab, and Path turns
 * coordinate triples into waypoints. Prefabs come first and are shared by many scripts, as are the
 * game-over panel, the win panel and the enemy counter text.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, laid out in code where Unity would load them from the editor's scene files, with each
/// script's public and serialized fields set as the editor would. The camera stands at (0, 1.5, 0)
/// looking down +z; nothing stands straight ahead, where a shot without a drag goes.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Clears first, so calling it again still leaves three entries. The build index is the list
    /// position: 0 for the title that Program.Start loads, and 1 and 2 for levels that share one
    /// builder and so come out the same.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(("menu", () => new GameObject("title").AddComponent<levelloader>()));
        SceneManager.scenes.Add(("level1", Level));
        SceneManager.scenes.Add(("level2", Level));
    }

    /// <summary>
    /// Without a parent the object is a root. With one, x, y and z go to localPosition and so are
    /// offsets from the parent.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>A sphere collider and, where it moves, a Rigidbody without gravity.</summary>
    static GameObject Solid(string name, float x, float y, float z, float radius, string tag = "Untagged", bool body = true)
    {
        // Engine.Triggers skips any pair in which neither collider has a Rigidbody, so two solids
        // built with body false never trigger each other. Gravity is off so bodies do not fall,
        // since the engine has no floor.
        GameObject g = Obj(name, x, y, z);
        g.tag = tag;
        g.AddComponent<Collider>().radius = radius;
        if (body)
        {
            g.AddComponent<Rigidbody>().useGravity = false;
        }
        return g;
    }

    /// <summary>
    /// A radius above 0 gives the prefab a sphere trigger and a gravity-free Rigidbody, and 0 gives
    /// a bare object. Either way Engine.Prefab takes it out of the scene.
    /// </summary>
    static GameObject Prefab(string name, float radius = 0) => Engine.Prefab(radius > 0 ? Solid(name, 0, 0, 0, radius) : Obj(name));

    /// <summary>
    /// Reads the numbers three at a time, so (-2, 1, 10, -6, 1, 30) gives two waypoints; one or two
    /// numbers left over are dropped by the integer division.
    /// </summary>
    static Transform[] Path(params float[] p)
    {
        Transform[] points = new Transform[p.Length / 3];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = Obj("waypoint", p[3 * i], p[3 * i + 1], p[3 * i + 2]).transform;
        }
        return points;
    }

    /// <summary>
    /// Only non-public instance fields are searched. A name that matches none makes GetField return
    /// null, and SetValue then throws.
    /// </summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    static void Level()
    {
        // One copy of each effect and of the ragdoll is handed to every enemy and hostage script
        // below.
        GameObject blood = Prefab("blood"), skull = Prefab("skull"), ragdoll = Prefab("ragdoll", 0.5f), innokill = Prefab("hostage kill");
        GameObject bullet = Prefab("bullet", 0.1f);
        bullet.tag = "Bullet";
        bullet.AddComponent<Bullet>();
        GameObject shell = Prefab("shell");
        // Unlike Solid's bodies, this one keeps gravity on, and the shell has no collider, so it
        // never triggers.
        shell.AddComponent<Rigidbody>();

        // The player and the cameras first, so that Gun starts before Leveinfo freezes the intro.
        GameObject player = Obj("player"), camera = Obj("main camera", 0, 1.5f, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<CameraRotation>();
        GameObject counter = Obj("enemy counter");
        Text count = counter.AddComponent<Text>();
        // Three, the number of objects tagged Enemey below: the walker and the two idle enemies.
        count.text = "3";
        Gun gun = player.AddComponent<Gun>();
        gun.Player = player.AddComponent<Animator>();
        gun.Maincamera = camera.AddComponent<Camera>();
        gun.maincamera = camera;
        // A child of the main camera, half a unit in front of it.
        gun.bullettip = Obj("bullet tip", 0, 0, 0.5f, camera);
        gun.WeaponCamera = Obj("weapon camera");
        gun.fcamp = Obj("follow camera");
        gun.fcamp.AddComponent<Camera>();
        gun.dollyposition = Obj("dolly").transform;
        gun.ShellExtrutor = Obj("shell ejector", 0.3f, 1.3f, 0.3f);
        gun.Ejectspeed = 2;
        gun.bu = bullet.GetComponent<Rigidbody>();
        gun.Shell = shell.GetComponent<Rigidbody>();
        gun.ScopeView = Obj("scope view");
        gun.bulletpanel = Obj("bullet panel");
        gun.enemeycounter = counter;
        gun.normalscreendisplay = Obj("normal screen display");

        bulletcounter ammo = Obj("ammo").AddComponent<bulletcounter>();
        Sprite round = new Sprite { name = "round" };
        Image[] icons = new Image[6];
        for (int i = 0; i < 6; i++)
        {
            icons[i] = Obj("ammo icon " + (i + 1)).AddComponent<Image>();
            icons[i].sprite = round;
        }
        (ammo.b1, ammo.b2, ammo.b3, ammo.b4, ammo.b5, ammo.b6) = (icons[0], icons[1], icons[2], icons[3], icons[4], icons[5]);
        ammo.empty = new Sprite { name = "empty" };
        ammo.uitext = Obj("ammo text").AddComponent<Text>();
        ammo.uitext.text = "8";
        ammo.gameover = Obj("game over");

        // Shared by the enemy monitor and the rescue script.
        GameObject win = Obj("win panel");
        enemeymoniter monitor = Obj("enemy monitor").AddComponent<enemeymoniter>();
        monitor.Win = win;
        monitor.slider = Obj("slider");
        // The same Text that the gun holds as its enemy counter.
        monitor.enemeycount = count;
        rescue hostages = Obj("rescue").AddComponent<rescue>();
        hostages.hostages = Obj("hostages");
        hostages.winpanel = win;

        // The clips are blank placeholders, named after their sound.
        sfx sounds = Obj("sfx").AddComponent<sfx>();
        Set(sounds, "Source", sounds.gameObject.AddComponent<AudioSource>());
        // Each pair is the private field name as it stands and the clip name that AudioSource.Play
        // prints.
        foreach (var (field, clip) in new[] { ("shoot", "shoot"), ("reload", "reload"), ("impact", "impact"), ("headshot", "headshot"),
                                              ("explosation", "explosion"), ("winsfx", "win"), ("lostsfx", "lost") })
        {
            Set(sounds, field, new AudioClip { name = clip });
        }

        Leveinfo intro = Obj("level info").AddComponent<Leveinfo>();
        intro.info = Obj("info");
        intro.panel = Obj("panel");
        Obj("hint").AddComponent<info>().startinfo = Obj("start hint");

        // The walking enemy keeps to a line that stays under one aim from the camera, and comes in
        // to the escape line after some 30 seconds.
        GameObject enemy = Solid("enemy", -6, 1, 30, 0.5f, "Enemey");
        Enemey walker = enemy.AddComponent<Enemey>();
        // At both waypoints x/z is -0.2, so Aim puts the path about 11.3 degrees left of ahead.
        // The escape line at (-2.8, 14) lies on it, four fifths of the way from (-6, 30) to (-2,
        // 10).
        walker.target = Path(-2, 1, 10, -6, 1, 30);
        walker.enemey = enemy.AddComponent<Animator>();
        walker.Enemeyspeed = 0.5f;
        walker.Ragdoll = ragdoll;
        walker.bloodeffect = blood;
        walker.skulleffect = skull;
        // The head sits 0.8 above the body, more than their radii 0.5 and 0.25 add up to, so head
        // and body do not trigger each other.
        GameObject head = Obj("enemy head", 0, 0.8f, 0, enemy);
        head.AddComponent<Collider>().radius = 0.25f;
        headshot hitbox = head.AddComponent<headshot>();
        hitbox.headshoteffect = Prefab("headshot effect");
        hitbox.Ragdoll = ragdoll;
        hitbox.enemey = enemy;
        hitbox.bloodeffect = blood;
        // Has no Rigidbody, so only an object with one, such as the walker, can trigger it; its
        // radius and the walker's add to a reach of 1.
        Solid("escape line", -2.8f, 1, 14, 0.5f, body: false).AddComponent<escapeline>().lostpanel = ammo.gameover;

        GameObject Idle(string name, float x, float y, float z)
        {
            idleenemey idle = Solid(name, x, y, z, 0.5f, "Enemey", false).AddComponent<idleenemey>();
            idle.idleragdoll = ragdoll;
            idle.bloodeffect = blood;
            idle.skulleffect = skull;
            return idle.gameObject;
        }

        // The explosive barrel, with an idle enemy, a wooden box and a platform in its range.
        ExplosiveBarrel barrel = Solid("explosive barrel", 7, 1, 20, 0.5f, body: false).AddComponent<ExplosiveBarrel>();
        barrel.Barrel = Obj("barrel", 0, 0, 0, barrel.gameObject);
        barrel.Explosioneffect = Obj("explosion", 0, 0, 0, barrel.gameObject);
        barrel.boom = Prefab("boom");
        barrel.force = 10;
        Idle("idle enemy", 9, 1, 20);
        woodenbox box = Solid("wooden box", 6, 1, 23, 0.5f, body: false).AddComponent<woodenbox>();
        box.originalbox = Obj("box", 0, 0, 0, box.gameObject);
        box.brokenbox = Obj("broken box", 0, 0, 0, box.gameObject);
        // The broken platform prefab gets a radius, so it carries a trigger and a gravity-free
        // Rigidbody.
        Solid("platform", 7, 0, 20, 0.5f, body: false).AddComponent<platformcollider>().broken = Prefab("broken platform", 0.5f);

        // A ball hung by a rope above a second idle enemy.
        GameObject ball = Solid("ball", -8, 3, 20, 0.5f, "deadlyroll");
        ropedestroy rope = Solid("rope", -8, 4, 20, 0.3f, body: false).AddComponent<ropedestroy>();
        rope.rope = rope.gameObject;
        rope.ball = ball.GetComponent<Rigidbody>();
        Idle("idle enemy 2", -8, 1, 20);

        // A standing hostage, and a running one on a line that stays under one aim.
        innocent standing = Solid("hostage", -10, 1, 12, 0.5f, body: false).AddComponent<innocent>();
        standing.bloodeffect = blood;
        standing.innoragdoll = ragdoll;
        standing.innokill = innokill;
        innocentrun runner = Solid("running hostage", 8, 1, 8, 0.5f).AddComponent<innocentrun>();
        // Both waypoints have x equal to z, which puts the path 45 degrees right of ahead, and the
        // runner starts on the second.
        runner.target = Path(12, 1, 12, 8, 1, 8);
        runner.pla = runner.gameObject.AddComponent<Animator>();
        runner.plaspeed = 1;
        runner.Ragdoll = ragdoll;
        runner.bloodeffect = blood;
        runner.innokill = innokill;

        // A barrel and a car on loops of their own, far off.
        GameObject moving = Obj("moving barrel", -10, 0.5f, 40);
        moving.AddComponent<Rigidbody>().useGravity = false;
        barelmove roll = moving.AddComponent<barelmove>();
        roll.target = Path(-4, 0.5f, 40, -10, 0.5f, 40);
        roll.Enemeyspeed = 2;
        GameObject car = Obj("car", 4, 0.5f, 45);
        car.AddComponent<Rigidbody>().useGravity = false;
        carmovement drive = car.AddComponent<carmovement>();
        drive.target = Path(12, 0.5f, 45, 4, 0.5f, 45);
        drive.speed = 3;
    }
}
