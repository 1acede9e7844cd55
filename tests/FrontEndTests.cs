/*
 * Covers the scenes around the battle: the key tutorial, the start and about menus, and the
 * settings scene that picks a control scheme. It also checks that saved progress is read back at
 * start-up and drives the game through Program.Main from console input. Persistence tests keep one
 * order: set state, play "quit", call PlayerPrefs.Save, then Game.Start with keepPrefs true, so
 * PlayerPrefs.txt survives while every static field is reset.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FrontEndTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void TutorialMarksTheFourKeysThenItsButtonGoesToTheMenu()
    {
        Game.Start("1_caozuo_UI");
        Game.Find("A_TS").name = "A_T"; // the hint's other name: three characters
        // X is not one of the four keys: it marks no hint and leaves Tishi_UI transparent, and its
        // spawned X(Clone) is gone after 300.
        Game.Play("hold X");
        Assert.Null(Game.Find("A_TZ"));
        Assert.True(Game.Find("X(Clone)"));
        Assert.Equal(0, Game.Get<SpriteRenderer>("Tishi_UI").color.a);
        Game.Play("wait 300");
        Assert.Null(Game.Find("X(Clone)"));
        // Three keys out of four keep the text hidden; only K shows the text and the button at
        // alpha 255.
        Game.Play("hold A", "hold D", "hold J");
        Assert.Equal(0, Game.Get<Text>("Tisi_Text").color.a);
        Game.Play("hold K");
        foreach (string hint in new[] { "A_TZ", "D_TZ", "J_TZ", "K_TZ" }) Assert.True(Game.Find(hint));
        Assert.Equal(255, Game.Get<Text>("Tisi_Text").color.a);
        Assert.Equal(255, Game.Get<Image>("Button").color.a);
        Game.Play("click Button");
        Assert.Equal("2_kaishijiemian_01", Scene);
        // Leaving the tutorial stores "false" under Name_a.
        Assert.Equal("false", PlayerPrefs.GetString("Name_a"));
    }

    [Fact]
    public void PlayerAnswersAWaitWithNoCountAndGoesOn()
    {
        Game.Start("2_kaishijiemian_01");
        // Program.Main reads its commands from Console.In, so a reader with the two lines replaces
        // it for the run and the original is put back afterwards.
        TextReader input = Console.In;
        Console.SetIn(new StringReader("wait\nclick guanyu\n"));
        string output = Game.Output(() => Program.Main(new[] { "2_kaishijiemian_01" }));
        Console.SetIn(input);
        // A bare "wait" is prompted for rather than rejected, and the click after it still runs.
        Assert.Contains("? wait", output);
        Assert.Equal("3_guanyu_UI", Scene);
        // Game.Start deleted the file, so its presence shows the run wrote it.
        Assert.True(File.Exists("PlayerPrefs.txt"));
    }

    [Fact]
    public void StartUpRestoresTheSavedProgress()
    {
        Game.Start("1_caozuo_UI");
        // Completes the tutorial, enters the battle and beats the first monster to reach level 2
        // before setting every saved counter.
        Game.Play("hold A", "hold D", "hold J", "hold K", "click Button", "click kaishi", "wait 60");
        Guai_01.guai_HP = 0;
        Game.Play("wait 120");
        Assert.Equal("Guanka/2", Game.Get<SpriteRenderer>("Guanka_shuzi").sprite.name);
        Siwang_UI.ZJ_siwang = 2;
        Jinbi_UI_text.Shuzhi_int = 9;
        Daoju_ZY.Shuliang = 3;
        Daoju_ZY.Shuliang_lan = 4;
        Daoju_ZY.Shuliang_goji = 5;
        Zhujiao_hopeng.zhujiao_HP = 55;
        Zhujiao_lantiao.zhujiao_MP = 44;
        Game.Play("wait 1", "quit");
        PlayerPrefs.Save();

        Game.Start("1_caozuo_UI", keepPrefs: true);
        // Starting from the tutorial scene lands on the menu, because the saved prefs mark the
        // tutorial as done.
        Assert.Equal("2_kaishijiemian_01", Scene);
        Game.Play("click kaishi");
        // Level 2 spawns Guai_02 and not Guai_01; killing it then brings Guai_03.
        Assert.True(Game.Find("Guai_02(Clone)"));
        Assert.Null(Game.Find("Guai_01(Clone)"));
        Assert.Equal("Guanka/2", Game.Get<SpriteRenderer>("Guanka_shuzi").sprite.name);
        Assert.Equal((2, 9, 3, 4, 5), (Siwang_UI.ZJ_siwang, Jinbi_UI_text.Shuzhi_int, Daoju_ZY.Shuliang, Daoju_ZY.Shuliang_lan, Daoju_ZY.Shuliang_goji));
        Assert.Equal("55/100", Game.Get<Text>("Zhujiao_ho_ziti").text);
        Assert.Equal("44/100", Game.Get<Text>("Zhujiao_lan_ziti").text);
        Guai_02.guai02_HP = 0;
        Game.Play("wait 120");
        Assert.True(Game.Find("Guai_03(Clone)"));
    }

    [Fact]
    public void StartUpRestoresSchemeFullscreenAndOnlySkillsWithTheirSlot()
    {
        Game.Start("4_shezhi_UI");
        foreach (string key in new[] { "Name_1", "Name_2", "Name_3", "Name_4" }) PlayerPrefs.SetString(key, "true");
        PlayerPrefs.SetString("Name_b", "true");
        PlayerPrefs.SetString("Name_c", "true");
        PlayerPrefs.Save();
        Game.Start("1_caozuo_UI", keepPrefs: true);
        Assert.True(Ann_UI.Caozho_AB);
        Assert.True(Screen.fullScreen);
        // The skill flags stay false in the tutorial scene and turn true only once the battle
        // scene loads with the same prefs.
        Assert.False(Zhujiao_kz.JN_H || Zhujiao_kz.JN_U || Zhujiao_kz.JN_I || Zhujiao_kz.JN_O);
        Game.Start("5_zhandojiemian_02", keepPrefs: true);
        Assert.True(Zhujiao_kz.JN_H && Zhujiao_kz.JN_U && Zhujiao_kz.JN_I && Zhujiao_kz.JN_O);
    }

    [Fact]
    public void MenuAndAboutButtonsGoBetweenScenesWhileTheLeafAndCloudDrift()
    {
        Game.Start("2_kaishijiemian_01");
        Vector3 leaf = Game.Find("shupian").transform.position, cloud = Game.Find("changj_WT").transform.position;
        Game.Play("wait 30");
        Assert.NotEqual(leaf, Game.Find("shupian").transform.position);
        Assert.NotEqual(cloud, Game.Find("changj_WT").transform.position);
        Game.Play("click guanyu");
        Assert.Equal("3_guanyu_UI", Scene);
        Game.Play("click fanhui");
        Assert.Equal("2_kaishijiemian_01", Scene);
        Game.Play("click kaishi");
        Assert.Equal("5_zhandojiemian_02", Scene);
    }

    [Fact]
    public void SettingsChooseTheControlSchemeThatTheHeroObeys()
    {
        Game.Start("4_shezhi_UI");
        // Red of each button's normal colour marks the selection: 0.5 for the chosen scheme, 1 for
        // the other.
        Assert.Equal((0.5f, 1f), (Game.Get<Button>("caozhuo_a").colors.normalColor.r, Game.Get<Button>("caozhuo_b").colors.normalColor.r));
        Game.Play("click caozhuo_a");
        Assert.Equal((1f, 0.5f), (Game.Get<Button>("caozhuo_a").colors.normalColor.r, Game.Get<Button>("caozhuo_b").colors.normalColor.r));
        // Clicking the already chosen button changes nothing.
        Game.Play("click caozhuo_a");
        Assert.Equal(1f, Game.Get<Button>("caozhuo_a").colors.normalColor.r);
        Game.Play("click caozhuo_b");
        Assert.Equal("false", PlayerPrefs.GetString("Name_b"));
        Assert.Equal((0.5f, 1f), (Game.Get<Button>("caozhuo_a").colors.normalColor.r, Game.Get<Button>("caozhuo_b").colors.normalColor.r));
        Game.Play("click caozhuo_a");
        Assert.Equal("true", PlayerPrefs.GetString("Name_b"));
        Game.Play("quit");
        PlayerPrefs.Save();

        Game.Start("5_zhandojiemian_02", keepPrefs: true);
        Game.Play("wait 60");
        Transform hero = Game.Find("Zhujiao_yuzhiti").transform;
        // From x = -8, D must not move the hero under the saved scheme, while RightArrow takes it
        // past -6.
        hero.position = new Vector3(-8, hero.position.y, 0);
        Game.Play("hold D 30");
        Assert.Equal(-8, hero.position.x, 3);
        Game.Play("hold RightArrow 30");
        Assert.True(hero.position.x > -6);
        Game.Play("hold LeftArrow 5");
        // LeftArrow costs neither HP nor MP, and Z starts the attack animation.
        Assert.Equal((100f, 100f), (Zhujiao_hopeng.zhujiao_HP, Zhujiao_lantiao.zhujiao_MP));
        Game.Play("hold Z");
        Assert.True(Game.Get<Animator>("Zhujiao_yuzhiti").GetCurrentAnimatorStateInfo(0).IsName("zhujiao_putogoji_01"));

        // Without keepPrefs, to show that hotui returns to the menu from a fresh start.
        Game.Start("4_shezhi_UI");
        Game.Play("click hotui");
        Assert.Equal("2_kaishijiemian_01", Scene);
    }

    [Fact]
    public void Keypad5WipesTheSaveSoTheTutorialComesBack()
    {
        Game.Start("5_zhandojiemian_02");
        // Written in the battle scene and read again after 30 to show it sticks until Keypad5
        // clears it.
        PlayerPrefs.SetString("Name_a", "false");
        Game.Play("wait 30");
        Assert.Equal("false", PlayerPrefs.GetString("Name_a"));
        Game.Play("hold Keypad5", "quit");
        PlayerPrefs.Save();
        Game.Start("1_caozuo_UI", keepPrefs: true);
        // With the save wiped, start-up stays on the tutorial instead of skipping to the menu.
        Assert.Equal("1_caozuo_UI", Scene);
    }

    [Fact]
    public void FullscreenFlipsWithCtrlEnterAndThePauseMenuButton()
    {
        Game.Start("5_zhandojiemian_02");
        // Control and Alt with Return both toggle fullscreen, as does QP_shang, and the final
        // state is saved as "true" under Name_c.
        Game.Play("hold LeftControl Return");
        Assert.True(Screen.fullScreen);
        Game.Play("click QP_shang");
        Assert.False(Screen.fullScreen);
        Game.Play("wait 2", "click QP_shang");
        Assert.True(Screen.fullScreen);
        Game.Play("hold LeftControl Return 2");
        Assert.False(Screen.fullScreen);
        Game.Play("hold LeftAlt Return 2");
        Assert.True(Screen.fullScreen);
        Assert.Equal("true", PlayerPrefs.GetString("Name_c"));
    }
}
