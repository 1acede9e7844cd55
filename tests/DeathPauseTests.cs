/*
 * Drives the battle scene through Game to check three behaviours: setting HP to zero, followed by
 * a restart or a coin revive, and an Escape pause menu whose buttons restart, change scene, toggle
 * fullscreen and quit. Each test begins with Game.Start, which puts the scripts' static fields
 * back to their first values and deletes the saved prefs, so nothing one test writes reaches the
 * next. The tests then write those static fields directly to force states a player would reach
 * through play.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DeathPauseTests
{
    /// <summary>
    /// Looked up again on every read, so it finds whichever object carries that name after a scene
    /// is reloaded.
    /// </summary>
    static Transform Hero => Game.Find("Zhujiao_yuzhiti").transform;

    /// <summary>
    /// The tests read 0 here right after a death and 800 after a restart or revive.
    /// </summary>
    static float Curtain => Game.Get<RectTransform>("duihua_bejing").anchoredPosition3D.y;

    static void Die()
    {
        // Running 60 before zeroing HP lets the scene's scripts start first; the second wait gives
        // the death time to be handled.
        Game.Start("5_zhandojiemian_02");
        Game.Play("wait 60");
        Zhujiao_hopeng.zhujiao_HP = 0;
        Game.Play("wait 60");
    }

    [Fact]
    public void DeathDropsTheCurtainAndRestartBeginsAgainAtLevelOne()
    {
        Die();
        Assert.Equal(0, Curtain);
        Assert.True(Game.Get<SpriteRenderer>("yuhua_BJ").color.a > 0.5f);
        // Killing the monster while dead still moves the level counter to 2, so the checks after
        // the restart show the level being reset rather than merely left at 1.
        Guai_01.guai_HP = 0;
        Game.Play("wait 120");
        Assert.Equal(2, Guanka_ui.Shuzi_zhi);
        // The single wait lets the reloaded scene's scripts run before anything is read.
        Game.Play("click Button_haode", "wait 1");
        Assert.Equal("Guanka/1", Game.Get<SpriteRenderer>("Guanka_shuzi").sprite.name);
        Assert.True(Game.Find("Guai_01(Clone)"));
        // One death has happened, so the death count stays at 1 while HP, MP and the monster's HP
        // are refilled.
        Assert.Equal((100f, 100f, 60f, 1), (Zhujiao_hopeng.zhujiao_HP, Zhujiao_lantiao.zhujiao_MP, Guai_01.guai_HP, Siwang_UI.ZJ_siwang));
        Assert.Equal("Siwang_ziti/加油！加油！", Game.Get<Image>("duihua_nro_01").sprite.name);
        Assert.Equal(800, Curtain);
    }

    [Fact]
    public void ReviveCostsSevenCoinsAndLiftsTheCurtain()
    {
        Die();
        GameObject curtain = Game.Find("duihua_bejing"); // its script now runs after the fade's, which clears the revive flag
        // The copy keeps the name so Find and Curtain still reach it; the wait lets the deferred
        // Destroy take effect.
        Object.Instantiate(curtain).name = "duihua_bejing";
        Object.Destroy(curtain);
        Game.Play("wait 1");
        // Six coins are one short: the click leaves HP at 0, the coins untouched and the death
        // count at 0.
        Jinbi_UI_text.Shuzhi_int = 6;
        Game.Play("click Button_jinbi_fuhuo");
        Assert.Equal((0f, 6, 0), (Zhujiao_hopeng.zhujiao_HP, Jinbi_UI_text.Shuzhi_int, Siwang_UI.ZJ_siwang));
        // Seven is exactly the price, so the coin count ends at 0 and HP and MP return to 100.
        Jinbi_UI_text.Shuzhi_int = 7;
        Game.Play("click Button_jinbi_fuhuo");
        Assert.Equal((100f, 100f, 0, 1), (Zhujiao_hopeng.zhujiao_HP, Zhujiao_lantiao.zhujiao_MP, Jinbi_UI_text.Shuzhi_int, Siwang_UI.ZJ_siwang));
        Assert.Equal(800, Curtain);
        Assert.Equal(0, Game.Get<SpriteRenderer>("yuhua_BJ").color.a);
        // Unlike the restart, a revive stays in the same scene.
        Assert.Equal("5_zhandojiemian_02", SceneManager.GetActiveScene().name);
        Game.Play("wait 30");
        Assert.False(Siwang_UI.jinbi_fuhuo);
        Assert.Equal(800, Curtain);
        // Checked to three decimal places after 30 more, together with the revive flag cleared and
        // the hero out of the death animation.
        Assert.Equal(3.17f, Hero.position.x, 3);
        Assert.NotEqual("zhujiao_siwang", Game.Get<Animator>("Zhujiao_yuzhiti").GetCurrentAnimatorStateInfo(0).m_Name);
    }

    [Fact]
    public void EscapePausesTimeAndSlidesTheMenuInUntilResumed()
    {
        Game.Start("5_zhandojiemian_02");
        Game.Play("wait 60");
        // A known count, so the menu text can be checked for it.
        Siwang_UI.ZJ_siwang = 3;
        // The 30 after each Escape gives the menu time to slide.
        Game.Play("hold Escape", "wait 30");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal((-4f, 4f), (Game.Find("you_jianbian").transform.position.x, Game.Find("zuo_jianbian").transform.position.x));
        Assert.True(Game.Find("fanhui_Button").transform.position.x < 6.5f);
        Assert.True(Game.Find("guanyu_Button").transform.position.x > -6);
        Assert.Equal("死亡次数:3", Game.Get<Text>("siwang_zifu").text);
        // With timeScale at 0, holding D for 30 must leave both the hero's position and the
        // animation's progress unchanged.
        Vector3 hero = Hero.position;
        float time = Game.Get<Animator>("Zhujiao_yuzhiti").GetCurrentAnimatorStateInfo(0).normalizedTime;
        Game.Play("hold D 30");
        Assert.Equal(hero, Hero.position);
        Assert.Equal(time, Game.Get<Animator>("Zhujiao_yuzhiti").GetCurrentAnimatorStateInfo(0).normalizedTime);
        Game.Play("hold Escape", "wait 30");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Find("you_jianbian").transform.position.x > 20);
        // Closing the menu through fanhui_Button must resume time just as a second Escape does.
        Game.Play("hold Escape", "wait 30", "click fanhui_Button", "wait 30");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Find("fanhui_Button").transform.position.x > 15);
    }

    [Fact]
    public void PauseMenuButtonsRestartGoHomeAboutFullscreenAndQuit()
    {
        Game.Start("5_zhandojiemian_02");
        Game.Play("wait 60");
        Guai_01.guai_HP = 0;
        Game.Play("wait 120");
        // Clicking choxin_Button while the menu is closed leaves the level at 2; only the click
        // after Escape restarts at level 1 with full HP and MP and time running.
        Zhujiao_hopeng.zhujiao_HP = 40;
        Game.Play("click choxin_Button", "wait 5");
        Assert.Equal(2, Guanka_ui.Shuzi_zhi);
        Game.Play("hold Escape", "wait 30", "click choxin_Button", "wait 2");
        Assert.True(Game.Find("Guai_01(Clone)"));
        Assert.Equal((1, 100f, 100f, 1f), (Guanka_ui.Shuzi_zhi, Zhujiao_hopeng.zhujiao_HP, Zhujiao_lantiao.zhujiao_MP, Time.timeScale));

        Game.Play("hold Escape", "wait 30", "click QP_shang");
        Assert.True(Screen.fullScreen);
        foreach (string button in new[] { "fanhui_Button", "choxin_Button", "fanhuizhuye_Button", "guanyu_Button", "QP_shang", "TC_shang" })
        {
            // Reads UnityEvent's private listener list by reflection and demands exactly one entry
            // per button, so a click runs its handler once.
            Assert.Single((IList)typeof(UnityEvent).GetField("m_Listeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.Get<Button>(button).onClick));
        }
        Game.Play("click guanyu_Button");
        Assert.Equal("3_guanyu_UI", SceneManager.GetActiveScene().name);
        // Goes to the about scene and back, into the battle, and then home through the pause menu,
        // which must also set timeScale back to 1.
        Game.Play("click fanhui", "click kaishi", "hold Escape", "wait 30", "click fanhuizhuye_Button");
        Assert.Equal("2_kaishijiemian_01", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Game.Play("click kaishi", "click TC_shang");
        Assert.True(Engine.QuitRequested);
    }
}
