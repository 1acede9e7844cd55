// Stand-in for the Unity editor's scenes, prefabs and animation clips, which are not in the sources: each scene
// is built in code with the game's real scripts, only the objects that carry them or that they find by name,
// with the components they get and the public fields they use. There is no art: sprites stay blank.
// The ground's top is at y -3; the hero stands on it at y -2.2, the monsters at y -2.55.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code when a scene loads, and registers the prefabs that scripts
/// load through Resources. Setup must run before the first scene starts, so that the builder is
/// hooked and the prefabs exist.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The scene started when the player is given no argument.
    /// </summary>
    public const string First = "1_caozuo_UI";

    /// <summary>
    /// Set by Build whenever a scene is built. Program.Frame clears it before each frame and, if it
    /// is set afterwards, runs one frame more.
    /// </summary>
    public static bool Loaded;

    /// <summary>
    /// White with zero alpha, so objects given it start invisible.
    /// </summary>
    static readonly Color Hidden = new Color(1, 1, 1, 0);

    public static void Setup()
    {
        // SceneManager.Load calls the builder after every scene object is gone, so Build runs for
        // each load.
        Engine.SceneBuilder = Build;
        // Each prefab is made as a scene object and then taken out of the scene by
        // Resources.Register, so it is found only through Resources.Load.
        Prefabs();
    }

    static void Build(string scene)
    {
        Console.WriteLine("scene " + scene);
        // A name not in the switch builds nothing but still counts as loaded.
        Loaded = true;
        switch (scene)
        {
            case "1_caozuo_UI": Tutorial(); break;
            case "2_kaishijiemian_01": Menu(); break;
            case "3_guanyu_UI": MenuButton("fanhui", 0, -4); break;
            case "4_shezhi_UI": Settings(); break;
            case "5_zhandojiemian_02": Battle(); break;
        }
    }

    static void Tutorial()
    {
        Obj("PlayerSettings", 0, 0).AddComponent<PlayerSettings>();
        Spr("Tishi_UI", 0, 2).AddComponent<jiance_ann_UI>();
        Spr("UI_suijiWZ", 0, 0).AddComponent<jiance_ann_UI>();
        float x = -3;
        foreach (string hint in new[] { "A_TS", "D_TS", "J_TS", "K_TS" })
        {
            // x is raised before each use, so the four hints sit at x -1.5, 0, 1.5 and 3, at 30%
            // alpha.
            Spr(hint, x += 1.5f, -1, new Color(1, 1, 1, 0.3f)).AddComponent<jiance_ann_UI>();
        }
        // The tip text starts empty and invisible; Wz_QD below is the same, in black.
        Txt("Tisi_Text", 0, -2, "", Hidden).AddComponent<jiance_ann_UI>();
        Txt("Wz_QD", 0, -3, "", new Color(0, 0, 0, 0)).AddComponent<jiance_ann_UI>();
        // The tutorial button keeps its Button, but its image is made invisible.
        GameObject button = Btn("Button", 0, -4);
        button.GetComponent<Image>().color = Hidden;
        button.AddComponent<jiance_ann_UI>();
    }

    static void Menu()
    {
        MenuButton("kaishi", 0, 0);
        MenuButton("guanyu", 0, -2);
        Spr("shupian", 12, -10).AddComponent<Kaisjiemian_shupian>();
        Spr("changj_WT", 0, 2).AddComponent<changj_WT>();
    }

    static void Settings()
    {
        Obj("Ann_UI", 0, 0).AddComponent<Ann_UI>();
        Btn("caozhuo_a", -3, 0);
        Btn("caozhuo_b", 3, 0);
        MenuButton("hotui", 0, -4);
    }

    /// <summary>
    /// Every menu or return button is a Button with Kaisanniu; Program's click command invokes that
    /// Button's onClick.
    /// </summary>
    static void MenuButton(string name, float x, float y) => Btn(name, x, y).AddComponent<Kaisanniu>();

    static void Battle()
    {
        GameObject camera = Obj("Main Camera", 0, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // The camera sits at z -10 and carries Jingto_KZ, whose ho_ping and lan_ping fields are
        // filled further down.
        Jingto_KZ jingto = camera.AddComponent<Jingto_KZ>();

        GameObject hero = Obj("Zhujiao_yuzhiti", 4, 0.67f);
        // Resources.Load returns the prefab registered under this name in Prefabs, which is why
        // Setup builds the prefabs before any scene.
        hero.AddComponent<Zhujiao_kz>().Goji_kuan = Resources.Load("Zhujiao_gojikuan") as GameObject;
        // Each clip's event times are fractions of its length, fired when the Animator's
        // normalizedTime passes them. For zhujiao_putogoji_01, which is 0.5 s long, Goji_shilihua
        // runs 0.25 s in and Goji_delete 0.45 s in; events at 1 fire on the frame the clip ends.
        Clips(hero.AddComponent<Animator>(),
            ("zhujiao_putogoji_01", 0.5f, Events(0.5f, "Goji_shilihua", 0.9f, "Goji_delete")),
            ("zhujiao_putogoji_02", 0.5f, Events(0.5f, "Goji_shilihua", 0.9f, "Goji_delete")),
            ("zhujiao_jizo_01", 0.5f, Events(1f, "Bejizo_dohuajieshu")),
            ("zhujiao_jizo_02", 0.5f, Events(1f, "Bejizo_dohuajieshu")),
            ("zhujiao_jife_03", 0.5f, Events()),
            ("zhujiao_jife_04", 0.5f, Events()),
            ("zhujiao_tuji", 0.5f, Events(0.3f, "Tuji_shilihua")),
            ("zhujiao_shengji", 1f, Events(0.1f, "Shengji_shilihua")),
            ("zhujiao_jianqi", 0.8f, Events()),
            ("zhujiao_baoqi", 1.2f, Events()));
        hero.AddComponent<Rigidbody2D>();
        // The trigger box is the hero's body; the circle of radius 0.2, 0.6 below centre, is not
        // set as a trigger.
        Box(hero, 0.8f, 1.6f, true);
        CircleCollider2D feet = hero.AddComponent<CircleCollider2D>();
        feet.radius = 0.2f;
        feet.offset = new Vector2(0, -0.6f);
        Spr("Shanho", 0, 0, Hidden);

        // The ground is 2 high and centred at y -4, so its top is at y -3.
        Box(Obj("Changj_dimian", 0, -4), 30, 2, false);

        jingto.ho_ping = Spr("红瓶-定点", -7.5f, -4.45f);
        GameObject hp = Spr("HP_02", -7.5f, -4.45f);
        // Zhujiao_hopeng's Awake on HP_02 reads Qianho_b, so the trailing bar must be set here
        // before that Awake runs.
        hp.AddComponent<Zhujiao_hopeng>().Qianho_b = Spr("Qianho_b", -7.5f, -4.45f);
        jingto.lan_ping = Spr("蓝瓶-定点", 7.517f, -4.45f);
        Spr("Koping_mp__02", 7.517f, -4.45f);
        GameObject mp = Spr("MP_02", 7.517f, -4.45f);
        mp.AddComponent<Zhujiao_lantiao>().Qianlan_b = Spr("Qianlan_b", 7.517f, -4.45f);
        // Zhezhao is a child of Siwang_UI, and the HP and MP texts are its children, so they can
        // be found by paths such as Siwang_UI/Zhezhao/Zhujiao_ho_ziti.
        GameObject zhezhao = Obj("Zhezhao", 0, 0, Obj("Siwang_UI", 0, 0).transform);
        // Zhujiao_hopeng picks its work by the object's name, so the same script drives the bar
        // and this text.
        Txt("Zhujiao_ho_ziti", -7.5f, -5.5f, "", new Color(1, 1, 1, 1), zhezhao.transform).AddComponent<Zhujiao_hopeng>();
        Txt("Zhujiao_lan_ziti", 7.5f, -5.5f, "", new Color(1, 1, 1, 1), zhezhao.transform).AddComponent<Zhujiao_lantiao>();

        Obj("Guanka_UI", 0, 4.5f).AddComponent<Guanka_ui>().Guanka_shuzi = Spr("Guanka_shuzi", 0.5f, 4.5f);
        foreach (string sign in new[] { "栅栏a", "栅栏b", "提示牌", "挂饰_提示牌", "开发中横条a", "开发中横条c", "开发中横条d", "开发中横条e" })
        {
            Spr(sign, 0, 0);
        }
        Txt("Jinbi_UI_text", 6, 4.5f, "0", new Color(1, 1, 1, 1)).AddComponent<Jinbi_UI_text>();
        foreach (string slot in new[] { "Aocao_UI_ho", "Ho_Shul_UI", "Aocao_UI_lan", "lan_Shul_UI", "Aocao_UI_goji", "goji_Shul_UI", "Aocao_01", "Aocao_02", "Aocao_03" })
        {
            // Slot names ending in Shul_UI become transparent black Text and the rest become
            // Images. The Aocao_0 slots' images are also made transparent black. For example,
            // Ho_Shul_UI gives a Text, Aocao_02 a clear Image, and Aocao_UI_goji an Image left as
            // it is.
            GameObject go = slot.EndsWith("Shul_UI") ? Txt(slot, 0, -5, "", new Color(0, 0, 0, 0)) : Img(slot, 0, -5);
            if (slot.StartsWith("Aocao_0")) go.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            go.AddComponent<Daoju_ZY>();
        }
        foreach (string slot in new[] { "JN_aocao_H", "JN_aocao_U", "JN_aocao_I", "JN_aocao_O" })
        {
            Spr(slot, 0, -5.5f);
        }

        Img("duihua_nro_01", 0, 1).AddComponent<Siwang_UI>();
        GameObject curtain = Img("duihua_bejing", 0, 0);
        // Adding a RectTransform replaces the object's Transform and keeps its position; the
        // anchored position then starts 800 up.
        curtain.AddComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 800, 0);
        curtain.AddComponent<Siwang_UI>();
        Spr("yuhua_BJ", 0, 0, new Color(0, 0, 0, 0)).AddComponent<Siwang_UI>();
        Btn("Button_jinbi_fuhuo", -2, -2);
        Btn("Button_haode", 2, -2);
        Obj("Ann_UI", 0, 0).AddComponent<Ann_UI>();

        // Except for QP_shang and TC_shang, these objects start at x from 15.5 to 20 on either
        // side, each with QP_TC.
        Spr("you_jianbian", 20, 0).AddComponent<QP_TC>();
        Spr("zuo_jianbian", -20, 0).AddComponent<QP_TC>();
        Btn("fanhui_Button", 15.5f, 2).AddComponent<QP_TC>();
        Btn("choxin_Button", 16.5f, 0).AddComponent<QP_TC>();
        Btn("fanhuizhuye_Button", 16.5f, -2).AddComponent<QP_TC>();
        Btn("guanyu_Button", -15.5f, 2).AddComponent<QP_TC>();
        Btn("siwang_cishu", -15.5f, 0).AddComponent<QP_TC>();
        Txt("siwang_zifu", -15.5f, 0, "", new Color(1, 1, 1, 1)).AddComponent<QP_TC>();
        Btn("QP_shang", 8, 4.5f).AddComponent<QP_TC>();
        Btn("TC_shang", 9, 4.5f).AddComponent<QP_TC>();

        Obj("PlayerSettings", 0, 0).AddComponent<PlayerSettings>();
    }

    static void Prefabs()
    {
        // Box returns the collider, so .gameObject gives the object to register.
        Resources.Register("Zhujiao_gojikuan", Box(Obj("Zhujiao_gojikuan", 0, 0), 1.2f, 1, true).gameObject);
        GameObject jianqi = Obj("jianqi_toshewu", 0, 0);
        jianqi.AddComponent<Zhujiao_toshewu>();
        Resources.Register("Zhujiao_texiao/jianqi_toshewu", Box(jianqi, 1, 0.8f, true).gameObject);
        GameObject baoqi = Obj("baoqi_texiao_chixu", 0, 0);
        baoqi.AddComponent<Zhujiao_toshewu>();
        Resources.Register("Zhujiao_texiao/baoqi_texiao_chixu", baoqi);

        // The monster HP bar is a parent with two child sprites; only the parent is registered.
        GameObject hpBar = Obj("Guaiwu_hp_03", 0, 1);
        Spr("Guaiwu_hp_01", 0, 1, null, hpBar.transform);
        Spr("Guaiwu_hp_02", 0, 1, null, hpBar.transform);
        Resources.Register("Guaiwu_hp_03", hpBar);

        GameObject guai01 = Monster("Guai_01", 0,
            ("guai01_goji", 1f, Events(0.5f, "Guaiwu_goji", 0.8f, "Guaiwu_delete")),
            ("guai01_tankai", 1f, Events(0.5f, "Guaiwu_goji", 0.8f, "Guaiwu_delete")),
            ("guai01_begoji", 0.5f, Events()));
        // HitBox registers the hit box as its own prefab, as well as giving it to the monster's
        // field.
        guai01.AddComponent<Guai_01>().guaiwu_gojik = HitBox("Guaiwu_gojikuang_01", 2, 2);

        GameObject guai02 = Monster("Guai_02", 0,
            ("quchoguai_putogoji", 1f, Events(0.5f, "Guaiwu02_goji", 0.8f, "Guaiwu02_delete")),
            ("quchoguai_xiashengoji", 1f, Events(0.5f, "Guaiwu02_goji", 0.8f, "Guaiwu02_delete")),
            ("quchoguai_shetozhuan_a", 0.5f, Events()),
            ("quchoguai_shetozhuan_b", 0.5f, Events()),
            ("quchoguai_shetozhuan_c", 0.5f, Events(0.3f, "Guaiwu02_goji02", 0.9f, "Guaiwu02_delete02")),
            ("quchoguai_begoji", 0.5f, Events()));
        guai02.AddComponent<Guai_02>().guaiwu_gojik02 = HitBox("Guaiwu_gojikuang_02", 2.4f, 1.2f);
        // This range sits at y -1.94, not at the -2.55 that HitBox gives.
        HitBox("Guaiwu_gojikuang_sheto_02", 4, 1.2f).transform.position = new Vector3(0, -1.94f, 0);

        Monster("Guai_03", 0,
            ("xinmo_putogoji", 1f, Events(0.5f, "Guaiwu03_goji", 0.8f, "Guaiwu03_delete")),
            ("xinmo_yishi", 1f, Events(0.5f, "Guaiwu03_goji", 0.8f, "Guaiwu03_delete")),
            ("xinmo_shepao", 1f, Events(0.5f, "Guaiwu03_tozhiwu"))).AddComponent<Guai_03>();
        HitBox("Guaiwu_shanghaikuang_03", 3, 2.4f);
        HitBox("Guaiwu_gojifanwe_03", 3, 1.2f).transform.position = new Vector3(0, -1.95f, 0);
        HitBox("Guaiwu_gojifanwe2_03", 3, 1.2f).transform.position = new Vector3(0, -1.95f, 0);
        GameObject xinmo = Box(Obj("Guaiwu03_xinmo", 0, -2.55f), 1.6f, 1.6f, true).gameObject;
        xinmo.AddComponent<Guai03_xinmo>();
        Resources.Register("Guaiwu03_xinmo", xinmo);
        GameObject sword = Box(Obj("xinmo_zan_tozhiwu", 0, 0), 0.4f, 1, true).gameObject;
        sword.AddComponent<Guai_03_toshewu>();
        Clips(sword.AddComponent<Animator>(), ("xinmo_xiaoshi_tozhiwu", 0.5f, Events()));
        Resources.Register("xinmo_zan_tozhiwu", sword);

        // Guai_04 alone starts at x 4. Unlike the other monsters, it also gets a Rigidbody2D and a
        // circle at its feet.
        GameObject guai04 = Monster("Guai_04", 4,
            ("gebulin_putogoji", 1f, Events(0.5f, "Guaiwu04_goji", 0.8f, "Guaiwu04_delete")),
            ("gebulin_hotui", 1f, Events(0.3f, "Guaiw04_hotiao")),
            ("gebulin_rengwuqi", 1f, Events(0.5f, "Guaiwu04_bangzi")),
            ("gebulin_begoji_a", 0.5f, Events()),
            ("gebulin_begoji_b", 0.5f, Events()));
        guai04.AddComponent<Guai_04>();
        guai04.AddComponent<Rigidbody2D>();
        CircleCollider2D foot = guai04.AddComponent<CircleCollider2D>();
        foot.radius = 0.15f;
        foot.offset = new Vector2(0, -0.3f);
        // The 2.4-wide box, offset by -1.2, covers x -2.4 to 0 from the object's centre, so only
        // its left side.
        HitBox("Guaiwu04_fanwui_01_JS", 2.4f, 2.4f).GetComponent<BoxCollider2D>().offset = new Vector2(-1.2f, 0);
        HitBox("Guaiwu04_fanwui_02_JS", 2.4f, 2.4f).GetComponent<BoxCollider2D>().offset = new Vector2(-1.2f, 0);
        HitBox("Guaiwu04_shanghai", 2, 2).GetComponent<BoxCollider2D>().offset = new Vector2(-1, 0);
        HitBox("Guaiwu04_YCJC", 14, 3);
        HitBox("Guaiwu04_gedang", 2, 2.4f);
        GameObject club = Box(Obj("Guaiwu04_bangzi", 0, 0), 1.6f, 0.4f, true).gameObject;
        club.AddComponent<CircleCollider2D>().isTrigger = true;
        club.AddComponent<Guaiwu04_BZ>();
        Resources.Register("Guaiwu04_bangzi", club);

        // Coins and potions get non-trigger boxes and bodies, unlike the trigger-only effects and
        // hit boxes.
        GameObject coin = Box(Obj("Jinbi_XZ", 0, 0), 0.4f, 0.4f, false).gameObject;
        coin.AddComponent<Rigidbody2D>();
        coin.AddComponent<Jinbi_XZ>();
        Resources.Register("Jinbi_shuzi/Jinbi_XZ", coin);
        foreach (string potion in new[] { "Daoju_HP", "Daoju_MP", "Daoju_goji" })
        {
            GameObject item = Box(Obj(potion, 0, 0), 0.5f, 0.5f, false).gameObject;
            item.AddComponent<Rigidbody2D>();
            item.AddComponent<Daoju_ZY>();
            Resources.Register("Daoju/" + potion, item);
        }
        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
        {
            // There is one key hint prefab per KeyCode value, loaded as JP_caozuo/ plus the key's
            // name; Resources paths ignore case.
            Resources.Register("JP_caozuo/" + key, Spr(key.ToString(), 0, 3).AddComponent<jiance_ann_UI>().gameObject);
        }
        float x = -3;
        foreach (string skill in new[] { "JN_daoju_H", "JN_daoju_U", "JN_daoju_I", "JN_daoju_O" })
        {
            // x is raised first, so the four skill items sit at x -1.8, -0.6, 0.6 and 1.8.
            GameObject item = Box(Obj(skill, x += 1.2f, -2.7f), 0.6f, 0.6f, true).gameObject;
            item.AddComponent<Daoju_ZY>();
            Resources.Register("Zhujiao_JN_tubiao/" + skill, item);
        }
    }

    /// <summary>
    /// Every monster is a 1.6 by 2.4 trigger box at y -2.55 with its clips, registered under its
    /// own name; the caller adds its script.
    /// </summary>
    static GameObject Monster(string name, float x, params (string, float, (float, string)[])[] clips)
    {
        GameObject monster = Box(Obj(name, x, -2.55f), 1.6f, 2.4f, true).gameObject;
        Clips(monster.AddComponent<Animator>(), clips);
        Resources.Register(name, monster);
        return monster;
    }

    // A monster's hit box or range, a prefab with Guaiwu_gojikuang.
    static GameObject HitBox(string name, float width, float height)
    {
        // All hit boxes start as triggers at y -2.55; callers move or offset some of them.
        GameObject box = Box(Obj(name, 0, -2.55f), width, height, true).gameObject;
        box.AddComponent<Guaiwu_gojikuang>();
        Resources.Register(name, box);
        return box;
    }

    /// <summary>
    /// Pairs a flat list of time, method, time, method: Events(0.5f, "A", 0.8f, "B") gives (0.5, A)
    /// and (0.8, B). An odd last item is dropped, and each time must be a boxed float such as 1f,
    /// since unboxing an int throws.
    /// </summary>
    static (float, string)[] Events(params object[] timesAndMethods)
    {
        (float, string)[] events = new (float, string)[timesAndMethods.Length / 2];
        for (int i = 0; i < events.Length; i++) events[i] = ((float)timesAndMethods[2 * i], (string)timesAndMethods[2 * i + 1]);
        return events;
    }

    /// <summary>
    /// There is one clip per state name; a repeated name replaces the earlier clip, and each event
    /// list is copied.
    /// </summary>
    static void Clips(Animator animator, params (string state, float length, (float, string)[] events)[] clips)
    {
        foreach ((string state, float length, (float, string)[] events) in clips)
        {
            animator.clips[state] = new AnimationClip { length = length, events = new List<(float, string)>(events) };
        }
    }

    /// <summary>
    /// The GameObject constructor already puts the object in the scene; a null parent leaves it a
    /// root.
    /// </summary>
    static GameObject Obj(string name, float x, float y, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.transform.SetParent(parent);
        return go;
    }

    static GameObject Spr(string name, float x, float y, Color? color = null, Transform parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<SpriteRenderer>().color = color ?? new Color(1, 1, 1, 1);
        return go;
    }

    static GameObject Img(string name, float x, float y)
    {
        GameObject go = Obj(name, x, y);
        go.AddComponent<Image>();
        return go;
    }

    static GameObject Btn(string name, float x, float y)
    {
        GameObject go = Img(name, x, y);
        go.AddComponent<Button>();
        return go;
    }

    static GameObject Txt(string name, float x, float y, string text, Color color, Transform parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        Text t = go.AddComponent<Text>();
        t.text = text;
        t.color = color;
        return go;
    }

    /// <summary>
    /// Width and height are the collider's full size; trigger picks a trigger or a solid collider.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }
}
