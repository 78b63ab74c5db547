// The engine's part for the scenes the example visits: the objects, names, tags and fields their
// scripts use. Art, sounds and animation clips are blank placeholders.
using System;
using System.Linq;
using StandIn;
using UnityEngine;

/// <summary>
/// Register only hands builders to Host.Scene; the objects are created when the host runs a
/// builder, all as new root objects through Make.
/// </summary>
public static class Scenes
{
    // Every scene the scripts load, in build order. A soldier mission's enemies are as many as its gun's
    // Etag names, of the type its kill code counts for the level.
    public static void Register()
    {
        Host.Scene("MainMenu", MainMenu);
        Host.Scene("SelectLevel", SelectLevelScene);
        Host.Scene("Credits", Credits);
        // Five enemies whose types are Enemy1 to Enemy5.
        Host.Scene("counterStrike1", () => Soldier(typeof(Sniper), typeof(player_Health1), typeof(Win2), typeof(GameOver2), "Enemy", 5));
        for (int n = 2; n <= 10; n++)
        {
            // Each lambda needs its own copy; capturing n would give every builder the value after
            // the loop, 11.
            int i = n;
            // The types are looked up by name when the scene loads. For example, counterStrike7
            // gets SniperMan7, player_Health7 and enemies Enemy1 to Enemy7; level 2 has five
            // enemies and 3 to 10 have seven.
            Host.Scene("counterStrike" + i, () => Soldier(Script("SniperMan" + i), Script("player_Health" + i), typeof(Win), typeof(GameOver), "Enemy", i == 2 ? 5 : 7));
        }
        Host.Scene("counterStrike11", () => Soldier(typeof(NSniperMan), typeof(Nplayer_Health), typeof(Win), typeof(GameOver), "NEnemy", 8));
        for (int n = 2; n <= 5; n++)
        {
            int i = n;
            // i from 2 to 5 maps to counterStrike12 to counterStrike15, so counterStrike13 uses
            // NSniperMan3 and Nplayer_Health3 with enemies NEnemy1 to NEnemy8.
            Host.Scene("counterStrike" + (10 + i), () => Soldier(Script("NSniperMan" + i), Script("Nplayer_Health" + i), typeof(Win), typeof(GameOver), "NEnemy", 8));
        }
        // A null win type builds no win window, so the gun and health scripts receive null for it.
        Host.Scene("counterStrike16", () => Soldier(typeof(SniperInfinite), typeof(Inf_Health), null, typeof(GameOver), "Inf_Enemy", 7));
        Host.Scene("Infinite", InfiniteScene.Build);
    }

    // The game's script class of that name.
    public static Type Script(string name) => typeof(Sniper).Assembly.GetType(name);

    public static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// T is prepended so it is always added, and GetComponent&lt;T&gt; then returns it.
    /// </summary>
    public static T Make<T>(string name, params Type[] components) where T : Component =>
        Make(name, components.Prepend(typeof(T)).ToArray()).GetComponent<T>();

    // A GUI texture at a viewport position, a tenth of the screen wide and high.
    public static GUITexture Button(string name, float x, float y)
    {
        var t = Make<GUITexture>(name);
        t.transform.position = new Vector3(x, y, 0);
        t.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        t.texture = new Texture2D(name);
        return t;
    }

    /// <summary>
    /// Element 0 is named NAME_up and element 1 NAME_down.
    /// </summary>
    public static Texture2D[] Pair(string name) => new[] { new Texture2D(name + "_up"), new Texture2D(name + "_down") };

    public static void Camera()
    {
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
    }

    // Sets the named public fields a script has, skipping those it lacks: the soldier levels' scripts
    // are copies of each other with the same field names.
    static void Set(Component c, params (string field, object value)[] values)
    {
        foreach (var (field, value) in values) c.GetType().GetField(field)?.SetValue(c, value);
    }

    // A soldier mission: the player (tagged Player, with the health script and the cameras), the gun
    // with its scope, enemies of the types prefix1..count (named and tagged Enemy1.. in order, firing the
    // enemy bullet once alerted), a wall behind them, the win (if any) and game-over windows and Pause.
    // The prefabs the scripts clone sit under an inactive root.
    public static void Soldier(Type gun, Type health, Type win, Type over, string prefix, int count)
    {
        // For example, prefix Enemy with count 7 gives types Enemy1 to Enemy7; Script returns
        // whatever GetType finds for each name.
        var enemies = Enumerable.Range(1, count).Select(i => Script(prefix + i)).ToArray();
        var prefabs = Make("Prefabs");
        // Parenting under the prefab root lets the single deactivation below hide every template.
        GameObject Prefab(string name, params Type[] types) { var g = Make(name, types); g.transform.parent = prefabs.transform; return g; }
        // The enemy bullet floats without gravity on layer 2, with a 0.1 radius and a timeOut of
        // 3.
        var bullet = Prefab("Ebullet", typeof(Rigidbody), typeof(SphereCollider), typeof(TimedObjectDestructor));
        (bullet.tag, bullet.layer, bullet.rigidbody.useGravity) = ("EnemyBullet", 2, false);
        (bullet.GetComponent<SphereCollider>().radius, bullet.GetComponent<TimedObjectDestructor>().timeOut) = (0.1f, 3);
        prefabs.active = false;

        // The enemies, patrol points and wall are all placed relative to this position.
        var player = Make("FPS Player Mobile", typeof(SphereCollider), typeof(AudioSource), health);
        (player.tag, player.transform.position) = ("Player", new Vector3(161.8f, 376.89f, -485));
        // The camera sits one unit above the player, and the weapon camera and gun hang below it,
        // so the gun follows the view.
        var cam = Make<Camera>("Main Camera");
        (cam.tag, cam.transform.parent, cam.transform.localPosition) = ("MainCamera", player.transform, Vector3.up);
        var weapon = Make("Weapon Camera");
        (weapon.tag, weapon.transform.parent) = ("WeaponCamera", cam.transform);
        // The gun object is named after its type, for example SniperMan7.
        var g = Make(gun.Name, typeof(AudioSource), typeof(Animation), gun);
        g.transform.parent = weapon.transform;
        g.animation.Add("SniperFireAnim");
        var scope = g.AddComponent<ZoomSniper>();
        (scope.crosshairTexture, scope.crosshairTextureSmall, scope.switchView, scope.switchSelectors) = (Make("crosshair"), Make("crosshairSmall"), Button("switch", 0.9f, 0.7f), Pair("switch"));
        // The large crosshair starts hidden.
        scope.crosshairTexture.active = false;

        var enemy = new GameObject[enemies.Length];
        for (int i = 0; i < enemies.Length; i++)
        {
            // Enemy i+1 gets type enemies[i]. With 7 enemies the x offsets run -12, -8 and so on
            // up to 12, centred on the player and 30 units ahead in z. EnemyFire stays disabled
            // until the enemy script enables it.
            var e = enemy[i] = Make("Enemy" + (i + 1), typeof(SphereCollider), typeof(Animation), typeof(EnemyFire), enemies[i]);
            (e.tag, e.transform.position) = (e.name, player.transform.position + new Vector3(4 * i - 2 * (enemies.Length - 1), 0, 30));
            e.animation.Add("RelaxedWalk", "Idle", "StandingFire", "CrouchFire", "Take 001");
            var fire = e.GetComponent<EnemyFire>();
            (fire.Ebullet, fire.fireRate, fire.enabled) = (bullet, 2, false);
            // Only the first enemy gets a head-look controller, and it starts disabled.
            if (i == 0) e.AddComponent<HeadLookController>().enabled = false;
            // point1 lies 2 units nearer the player than the start and point2 at the start, so a
            // patrol covers 2 units.
            var (point1, point2) = (Make(e.name + " point1"), Make(e.name + " point2"));
            (point1.transform.position, point2.transform.position) = (e.transform.position - new Vector3(0, 0, 2), e.transform.position);
            Set(e.GetComponent(enemies[i]), ("point1", point1), ("point2", point2));
        }

        // The wall is 60 wide, 6 high and 1 thick, centred 31.5 ahead, so it spans z 31 to 32 just
        // behind enemies standing at 30.
        var wall = Make("wall", typeof(BoxCollider));
        (wall.tag, wall.transform.position, wall.GetComponent<BoxCollider>().size) = ("Wall", player.transform.position + new Vector3(0, 3, 31.5f), new Vector3(60, 6, 1));

        // The win window gets rePlay, quit and next buttons; the game-over window gets rePlay and
        // quit.
        var (winWindow, overWindow) = (win == null ? null : Window(win, "rePlay", "quit", "next"), Window(over, "rePlay", "quit"));
        // Blood overlay at the screen centre, hidden at first.
        var blood = Button("blood", 0.5f, 0.5f);
        blood.gameObject.active = false;
        var kit = Button("medkit", 0.1f, 0.2f);
        kit.gameObject.AddComponent<Animation>().Add("Medic");
        Set(player.GetComponent(health), ("gameOver", overWindow), ("sniperGun", g), ("blood", blood), ("med_kit", kit), ("kit_text", Make<GUIText>("kits")),
            ("BoxOpen", new AudioClip()), ("hitSound", new[] { new AudioClip() }));
        // The enemy array is passed in spawn order. The decal and effect objects are created under
        // the inactive prefab root.
        Set(g.GetComponent(gun), ("fire", Button("fire", 0.9f, 0.2f)), ("sit_stand", Button("sit", 0.9f, 0.4f)), ("sit_stand_Selectors", Pair("sit")),
            ("total_bullets", Make<GUIText>("ammo")), ("weaponAnim", g), ("spark", Make("spark")), ("Ebullet", bullet), ("enemy", enemy),
            ("untagged", Prefab("decal")), ("Concrete", Prefab("concrete")), ("Blood", Prefab("blood effect")), ("Win", winWindow), ("gameOver", overWindow),
            ("bg_Music", Make("bg_Music")), ("bg_Music1", Make("bg_Music1")), ("Stage_bg_Music", Make("Stage_bg_Music")), ("Stage_bg_Music1", Make("Stage_bg_Music1")),
            ("soundFire", new AudioClip()), ("soundEmpty", new AudioClip()), ("wireless", new AudioClip()), ("wireless1", new AudioClip()));

        var p = Make<Pause>("Pause", typeof(AudioSource));
        (p.pause, p.pauseSelectors, p.button_click) = (Button("pause", 0.95f, 0.9f), Pair("pause"), new AudioClip());
        p.pasuseWindow = Make("pause window"); // where resume puts it back
        p.pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, -1.5f);
        (p.resume, p.rePlay, p.quit) = (Button("resume", 0.5f, 0.6f), Button("replay", 0.5f, 0.5f), Button("quit", 0.5f, 0.4f));
        // Parenting to the window hides these buttons whenever the window is inactive.
        foreach (var b in new[] { p.resume, p.rePlay, p.quit }) b.transform.parent = p.pasuseWindow.transform;
        (p.resumeSelectors, p.replaySelectors, p.quitSelectors) = (Pair("resume"), Pair("replay"), Pair("quit"));
        p.pasuseWindow.active = false;
    }

    // An inactive window with its script, a row of buttons (named as their fields, in lower case) and
    // the stats texts.
    static GameObject Window(Type type, params string[] buttons)
    {
        var w = Make(type.Name, typeof(AudioSource), type);
        var s = w.GetComponent(type);
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons go left to right at x 0.3, 0.5 and 0.7, y 0.2. The field name is
            // lower-cased, so rePlay becomes the object "replay" with textures replay_up and
            // replay_down.
            var b = Button(buttons[i].ToLower(), 0.3f + 0.2f * i, 0.2f);
            b.gameObject.AddComponent<Animation>().Add("Replay", "Next");
            b.transform.parent = w.transform;
            Set(s, (buttons[i], b), (buttons[i] + "Selectors", Pair(b.name)));
        }
        // Set skips any stats field the window's script lacks.
        foreach (var t in new[] { "bullets", "injuries", "killings", "duration" }) { var x = Make<GUIText>(t); x.transform.parent = w.transform; Set(s, (t, x)); }
        Set(s, ("button_click", new AudioClip()));
        w.active = false;
        return w;
    }

    static void MainMenu()
    {
        Camera();
        Make("BG_Music", typeof(AudioSource), typeof(BG_Music));
        Make<Sound>("Title", typeof(AudioSource)).stampSound = new AudioClip();
        var menu = Make<Buttons>("Menu", typeof(AudioSource));
        (menu.play, menu.playSelectors) = (Button("play", 0.5f, 0.5f), Pair("play"));
        (menu.more, menu.moreSelectors) = (Button("more", 0.5f, 0.3f), Pair("more"));
        (menu.credit, menu.creditSelectors) = (Button("credit", 0.3f, 0.3f), Pair("credit"));
        (menu.audiob, menu.audiobSelectors) = (Button("speaker", 0.9f, 0.9f), Pair("speaker"));
        (menu.back, menu.backSelectors) = (Button("back", 0.1f, 0.9f), Pair("back"));
        menu.button_click = new AudioClip();
        // Only play and credit get an EnumButton, typed Play and next.
        foreach (var (texture, type) in new[] { (menu.play, MenuButtons.Play), (menu.credit, MenuButtons.next) })
        {
            var b = texture.gameObject.AddComponent<EnumButton>();
            (b.btnsType, b.btn_guitexture, b.btn_tex2d) = (type, texture, Pair(texture.name));
        }
    }

    static void SelectLevelScene()
    {
        Camera();
        var s = Make<SelectLevel>("SelectLevel", typeof(AudioSource));
        s.load = Button("load", 0.5f, 0.3f);
        s.load.gameObject.AddComponent<Animation>().Add("load");
        (s.next, s.back, s.home) = (Button("next", 0.9f, 0.5f), Button("back", 0.1f, 0.5f), Button("home", 0.1f, 0.9f));
        s.loading = Button("loading", 0.5f, 0.5f);
        s.lockedImg = Button("locked", 0.5f, 0.7f);
        s.lockedImg.gameObject.AddComponent<Animation>().Add("lockSlide");
        // The loading and locked images start hidden.
        s.loading.gameObject.active = s.lockedImg.gameObject.active = false;
        (s.loadSelectors, s.nextSelectors, s.backSelectors, s.homeSelectors) = (Pair("load"), Pair("next"), Pair("back"), Pair("home"));
        (s.button_click, s.swaping) = (new AudioClip(), new AudioClip());
        // Sixteen mission objects, as many as the counterStrike scenes registered, with only the
        // first left active.
        s.levels = Enumerable.Range(1, 16).Select(i => Make("mission" + i)).ToArray();
        foreach (var level in s.levels.Skip(1)) level.active = false;
    }

    static void Credits()
    {
        Camera();
        Make("Credit", typeof(Credit));
    }
}
