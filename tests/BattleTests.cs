using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    static Transform Hero => Game.Find("Zhujiao_yuzhiti").transform;

    static string State => Anim("Zhujiao_yuzhiti");

    static string Anim(string name) => Game.Get<Animator>(name).GetCurrentAnimatorStateInfo(0).m_Name;

    // Battle, the hero landed and put at x facing right (scale -1) or left (1).
    static void Battle(float x, float facing = -1)
    {
        Game.Start("5_zhandojiemian_02");
        Game.Play("wait 60");
        Hero.position = new Vector3(x, Hero.position.y, 0);
        Hero.localScale = new Vector3(facing, 1, 1);
    }

    static void WalkTo(float x)
    {
        int frames = (int)Math.Ceiling(Math.Abs(x - Hero.position.x) / 0.07f);
        Game.Play((x > Hero.position.x ? "hold D " : "hold A ") + frames, "wait 2");
    }

    static void WaitFor(Func<bool> condition, int frames = 900)
    {
        for (int i = 0; i < frames && !condition(); i++) Game.Play("wait 1");
        Assert.True(condition());
    }

    // Waits for the next level's monster, and a frame more in which it starts.
    static Transform Next(string monster)
    {
        WaitFor(() => Game.Find(monster), 1800);
        Game.Play("wait 1");
        return Game.Find(monster).transform;
    }

    [Fact]
    public void HeroWalksTurnsJumpsLandsAndHitsTheMonsterInFront()
    {
        Battle(-8);
        Assert.Equal(-2.2f, Hero.position.y, 3);
        Game.Play("hold D 30");
        Assert.Equal(-8 + 30 * 0.07f, Hero.position.x, 3);
        Assert.Equal(-1, Hero.localScale.x);
        Game.Play("hold A 30");
        Assert.Equal(-8, Hero.position.x, 3);
        Assert.Equal(1, Hero.localScale.x);
        Game.Play("hold K", "wait 10");
        Assert.True(Hero.position.y > -1.5f);
        Game.Play("wait 60");
        Assert.Equal(-2.2f, Hero.position.y, 3);
        Assert.Equal("zhujiao_daiding", State);

        Hero.position = new Vector3(-2, Hero.position.y, 0);
        Hero.localScale = new Vector3(-1, 1, 1);
        Game.Play("hold J", "wait 40");
        Assert.Equal(50, Guai_01.guai_HP);
        Assert.Equal(50 / 60f, Game.Find("Guaiwu_hp_01").transform.localScale.x, 3);
        Game.Play("hold J", "wait 40");
        Assert.Equal(40, Guai_01.guai_HP);
    }

    [Fact]
    public void SkillsCostMpDashRiseShootAndBurst()
    {
        Battle(-8);
        Zhujiao_kz.JN_U = Zhujiao_kz.JN_I = Zhujiao_kz.JN_H = Zhujiao_kz.JN_O = true;
        Game.Play("hold U", "wait 40");
        Assert.Equal("92/100", Game.Get<Text>("Zhujiao_lan_ziti").text);
        Assert.True(Hero.position.x > -6);
        Game.Play("hold I", "wait 20");
        Assert.Equal(85, Zhujiao_lantiao.zhujiao_MP);
        Assert.True(Hero.position.y > -1);
        Game.Play("wait 120");

        Hero.position = new Vector3(-6, Hero.position.y, 0);
        Game.Get<Animator>("Zhujiao_yuzhiti").clips["zhujiao_jianqi"].length = 2; // more frames a cast: still one wave
        Game.Play("hold H");
        WaitFor(() => Game.Find("jianqi_toshewu(Clone)"));
        Assert.Equal(75, Zhujiao_lantiao.zhujiao_MP);
        WaitFor(() => !Game.Find("jianqi_toshewu(Clone)"));
        Assert.Equal(50, Guai_01.guai_HP);

        Hero.position = new Vector3(-8, Hero.position.y, 0);
        Game.Play("hold O");
        WaitFor(() => Game.Find("baoqi_texiao_chixu(Clone)"));
        Assert.Equal(60, Zhujiao_lantiao.zhujiao_MP);
        Game.Play("wait 1");
        Assert.Equal((17f, 17f, 390f, 0.1f), (Zhujiao_kz.Shanghai, Game.Get<Zhujiao_kz>("Zhujiao_yuzhiti").Shanghai_ys, Zhujiao_kz.m_JumpSpeed, Zhujiao_kz.speed));
        WaitFor(() => !Game.Find("baoqi_texiao_chixu(Clone)"));
        Game.Play("wait 1");
        Assert.Equal((10f, 320f, 0.07f), (Zhujiao_kz.Shanghai, Zhujiao_kz.m_JumpSpeed, Zhujiao_kz.speed));
    }

    [Fact]
    public void TooLittleMpStartsNoSkillAndShakesTheBottle()
    {
        Battle(-8);
        Zhujiao_kz.JN_U = true;
        Zhujiao_lantiao.zhujiao_MP = 7;
        Vector3 bottle = Game.Find("蓝瓶-定点").transform.position;
        Game.Play("hold U 3");
        Assert.Equal(7, Zhujiao_lantiao.zhujiao_MP);
        Assert.NotEqual("zhujiao_tuji", State);
        Assert.NotEqual(bottle, Game.Find("蓝瓶-定点").transform.position);
        Assert.Equal(new Color(255, 0, 0, 0.7f), Game.Get<SpriteRenderer>("Koping_mp__02").color);
        Game.Play("wait 60");
        Assert.Equal(1, Game.Get<SpriteRenderer>("Koping_mp__02").color.a);
    }

    [Fact]
    public void MonsterHitsLowerHpKnockTheHeroAboutAndHpZeroKillsHim()
    {
        Battle(2.5f);
        Guai_01.dozuo_zhuangtai = 2;
        WaitFor(() => Zhujiao_hopeng.zhujiao_HP < 100);
        Assert.Equal(90, Zhujiao_hopeng.zhujiao_HP);
        WaitFor(() => State == "zhujiao_jife_03");
        WaitFor(() => State == "zhujiao_daiding");
        Assert.True(Hero.position.x > 7);
        Assert.Equal("90/100", Game.Get<Text>("Zhujiao_ho_ziti").text);

        Hero.position = new Vector3(0, Hero.position.y, 0);
        Guai_01.dozuo_zhuangtai = 3;
        WaitFor(() => Zhujiao_hopeng.zhujiao_HP < 90);
        Assert.Equal(62, Zhujiao_hopeng.zhujiao_HP);
        WaitFor(() => State == "zhujiao_jizo_01" || State == "zhujiao_jizo_02");
        WaitFor(() => State == "zhujiao_daiding");

        Zhujiao_hopeng.zhujiao_HP = 0;
        Game.Play("wait 2");
        Assert.Equal("zhujiao_siwang", State);
        Assert.Equal(12, Zhujiao_kz.dozhuo);
    }

    [Fact]
    public void SecondMonsterHitBoxesDamageByWhereTheyStand()
    {
        Battle(-8);
        Guai_01.guai_HP = 0;
        WaitFor(() => Game.Find("Guai_02(Clone)"));
        Game.Play("wait 2");
        Hero.position = new Vector3(2, Hero.position.y, 0);
        Guai_02.Dohua_zhuangtai = 1;
        WaitFor(() => Zhujiao_hopeng.zhujiao_HP < 100);
        Assert.InRange(Zhujiao_hopeng.zhujiao_HP, 93, 95);
        Assert.InRange(Zhujiao_kz.begoji_kg, 1, 2);
        WaitFor(() => Zhujiao_kz.dozhuo == 1);

        float hp = Zhujiao_hopeng.zhujiao_HP;
        Hero.position = new Vector3(0.5f, Hero.position.y, 0);
        Guai_02.Dohua_zhuangtai = 2;
        WaitFor(() => Zhujiao_hopeng.zhujiao_HP < hp);
        Assert.InRange(hp - Zhujiao_hopeng.zhujiao_HP, 7, 14);
        Assert.True(Zhujiao_kz.dozhuo == 10 || Zhujiao_kz.begoji_kg == -1);
    }

    [Fact]
    public void SecondMonsterPlaysItsDeathToTheEndWithTheHeroBeside()
    {
        Battle(-8);
        Guai_01.guai_HP = 0;
        Next("Guai_02(Clone)");
        Guai_02.guai02_HP = 0;
        Game.Play("wait 1");
        while (Game.Find("Guai_02(Clone)"))
        {
            Hero.position = new Vector3(0.5f, Hero.position.y, 0); // where it rolls for an attack
            Assert.Equal("quchoguai_siwang", Anim("Guai_02(Clone)"));
            Game.Play("wait 1");
        }
    }

    [Fact]
    public void HeroKnockedUpOrHitAsTheMonsterGoesThrowsNothing()
    {
        Battle(-8);
        string output = Game.Output(() =>
        {
            Guai_01.guai_HP = 0;
            Game.Play("wait 40");
            Zhujiao_kz.begoji_kg = 3; // knocked up across the frame with no monster to face
            Next("Guai_02(Clone)");

            PlayerPrefs.SetInt("Age_2", 4);
            PlayerPrefs.Save();
            Game.Start("5_zhandojiemian_02", keepPrefs: true);
            Next("Guai_04(Clone)");
            Guai_04.guai04_HP = 0;
            WaitFor(() => Guanka_ui.Shuzi_zhi == 5);
            Zhujiao_kz.begoji_kg = 1; // hit after the last monster
            Game.Play("wait 30");
        });
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ThirdAndFourthMonstersHitTheHeroBesideThem()
    {
        Battle(-8);
        Guai_01.guai_HP = 0;
        WaitFor(() => Game.Find("Guai_02(Clone)"));
        Guai_02.guai02_HP = 0;
        Transform xinmo = Next("Guai_03(Clone)");
        Zhujiao_hopeng.zhujiao_HP = 100;
        Hero.position = new Vector3(xinmo.position.x + 1, Hero.position.y, 0);
        Guai_03.Dozuo_guanlqi = 2;
        WaitFor(() => Zhujiao_hopeng.zhujiao_HP < 100);
        Assert.Equal(87, Zhujiao_hopeng.zhujiao_HP);

        Guai_03.guai03_HP = 0;
        Guai_03.Dozuo_guanlqi = 0;
        Transform goblin = Next("Guai_04(Clone)");
        Zhujiao_hopeng.zhujiao_HP = 100;
        Hero.position = new Vector3(goblin.position.x - goblin.localScale.x, Hero.position.y, 0);
        Guai_04.Dozuo04_guanlqi = 2;
        WaitFor(() => Zhujiao_hopeng.zhujiao_HP < 100);
        Assert.Contains(100 - Zhujiao_hopeng.zhujiao_HP, new[] { 6f, 7f }); // its blade, or a club it threw
    }

    [Fact]
    public void FourthMonsterStaysOnTheGround()
    {
        Game.Start("5_zhandojiemian_02");
        PlayerPrefs.SetInt("Age_2", 4);
        PlayerPrefs.Save();
        Game.Start("5_zhandojiemian_02", keepPrefs: true);
        Transform goblin = Next("Guai_04(Clone)");
        float lowest = goblin.position.y, fall = 0;
        for (int i = 0; i < 600; i++)
        {
            Game.Play("wait 1");
            lowest = Math.Min(lowest, goblin.position.y);
            fall = Math.Min(fall, goblin.GetComponent<Rigidbody2D>().velocity.y);
        }
        Assert.InRange(lowest, -2.6f, -2.5f);
        Assert.InRange(fall, -5, 0); // it lands: its fall never grows past a hop's
    }

    [Fact]
    public void KillingEachMonsterRaisesTheLevelUntilTheSignsOfLevelFive()
    {
        Battle(-8);
        string[] next = { "Guai_02(Clone)", "Guai_03(Clone)", "Guai_04(Clone)" };
        Action[] kill = { () => Guai_01.guai_HP = 0, () => Guai_02.guai02_HP = 0, () => Guai_03.guai03_HP = 0, () => Guai_04.guai04_HP = 0 };
        float maxHp = 100, camera = 5;
        GameObject bar = Game.Find("Guaiwu_hp_03(Clone)");
        for (int level = 1; level <= 4; level++)
        {
            kill[level - 1]();
            WaitFor(() => Guanka_ui.Shuzi_zhi == level + 1);
            Game.Play("wait 120");
            Assert.Equal("Guanka/" + (level + 1), Game.Get<SpriteRenderer>("Guanka_shuzi").sprite.name);
            Assert.False(bar); // the dead monster's bar went with it
            bar = Game.Find("Guaiwu_hp_03(Clone)");
            if (level == 4) break;
            Assert.True(Game.Find(next[level - 1]));
            Assert.InRange(Zhujiao_hopeng.Zhujiao_zuida_HP, maxHp + 3, maxHp + 19);
            Assert.True(Game.Get<Camera>("Main Camera").orthographicSize > camera);
            maxHp = Zhujiao_hopeng.Zhujiao_zuida_HP;
            camera = Game.Get<Camera>("Main Camera").orthographicSize;
        }
        foreach (string sign in new[] { "栅栏a", "栅栏b", "提示牌", "挂饰_提示牌", "开发中横条a", "开发中横条c", "开发中横条d", "开发中横条e" })
        {
            Assert.Equal(1, Game.Get<SpriteRenderer>(sign).color.a);
        }
    }

    [Fact]
    public void EachMonsterLosesHpToTheHeroAttack()
    {
        Battle(-8);
        Guai_01.guai_HP = 0;
        WaitFor(() => Game.Find("Guai_02(Clone)"));
        Hero.position = new Vector3(-2, Hero.position.y, 0);
        Game.Play("hold J", "wait 40");
        Assert.Equal(140, Guai_02.guai02_HP);

        Guai_02.guai02_HP = 0;
        Hero.position = new Vector3(Next("Guai_03(Clone)").position.x - 2, Hero.position.y, 0);
        Hero.localScale = new Vector3(-1, 1, 1);
        Game.Play("hold J", "wait 40");
        Assert.Equal(200, Guai_03.guai03_HP);

        Guai_03.guai03_HP = 0;
        Transform goblin = Next("Guai_04(Clone)");
        Hero.position = new Vector3(goblin.position.x - 2, Hero.position.y, 0);
        Hero.localScale = new Vector3(-1, 1, 1);
        Game.Play("hold J", "wait 40");
        Assert.Equal(250, Guai_04.guai04_HP);
    }

    [Fact]
    public void CoinsPotionsAndSkillItemsArePickedUpByWalkingOverThem()
    {
        Battle(-8);
        Guai_01.guai_HP = 0;
        WaitFor(() => Game.Find("Jinbi_XZ(Clone)"));
        Game.Play("wait 120");
        WalkTo(Game.Find("Jinbi_XZ(Clone)").transform.position.x);
        Assert.True(Jinbi_UI_text.Shuzhi_int >= 1);
        Assert.Equal(Jinbi_UI_text.Shuzhi_int.ToString(), Game.Get<Text>("Jinbi_UI_text").text);

        Battle(-8);
        foreach (string potion in new[] { "Daoju_HP", "Daoju_MP", "Daoju_goji", "Daoju_goji" })
        {
            UnityEngine.Object.Instantiate(Resources.Load("Daoju/" + potion));
            Game.Play("wait 200");
            WalkTo(Game.Find(potion + "(Clone)").transform.position.x);
            Game.Play("wait 80");
        }
        Assert.Equal((1, 1, 2), (Daoju_ZY.Shuliang, Daoju_ZY.Shuliang_lan, Daoju_ZY.Shuliang_goji));
        Assert.Equal(1, Game.Get<Image>("Aocao_03").color.a, 3); // faded in, 1 at the most
        Zhujiao_hopeng.zhujiao_HP = 50;
        Zhujiao_lantiao.zhujiao_MP = 50;
        Assert.Equal(255, Game.Get<Image>("Aocao_UI_ho").color.a);
        Assert.Equal("x2", Game.Get<Text>("goji_Shul_UI").text);
        Game.Play("hold Alpha1", "hold Alpha2", "hold Alpha3", "hold Alpha1", "wait 1");
        Assert.Equal((77f, 77f), (Zhujiao_hopeng.zhujiao_HP, Zhujiao_lantiao.zhujiao_MP));
        Assert.InRange(Zhujiao_kz.Shanghai, 13, 26);
        Assert.Equal((0, 0, 1), (Daoju_ZY.Shuliang, Daoju_ZY.Shuliang_lan, Daoju_ZY.Shuliang_goji));
        Assert.Equal(0, Game.Get<Image>("Aocao_UI_ho").color.a);
        Assert.InRange(Game.Get<Image>("Aocao_01").color.a, 0.5f, 0.99f); // fading out

        UnityEngine.Object.Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_U"));
        Game.Play("wait 2");
        WalkTo(Game.Find("JN_daoju_U(Clone)").transform.position.x);
        Assert.True(Zhujiao_kz.JN_U);
        Assert.Equal("true", PlayerPrefs.GetString("Name_2"));
        Assert.Null(Game.Find("JN_daoju_U(Clone)"));
    }

    [Fact]
    public void DebugKeysWorkAfterSevenLeftArrows()
    {
        Battle(-8);
        Game.Play("hold Keypad5");
        Assert.Equal(10, Zhujiao_kz.Shanghai);
        for (int i = 0; i < 7; i++) Game.Play("hold LeftArrow");
        Assert.Equal(79, Zhujiao_hopeng.zhujiao_HP);
        Assert.Contains("攻击力:20", Game.Output(() => Game.Play("hold Keypad5")));
        Hero.position = new Vector3(-2, Hero.position.y, 0);
        Hero.localScale = new Vector3(-1, 1, 1);
        Game.Play("hold J", "wait 40");
        Assert.Equal(40, Guai_01.guai_HP);
        Game.Play("hold Keypad1", "hold Keypad4");
        Assert.Equal((89f, 89f), (Zhujiao_hopeng.zhujiao_HP, Zhujiao_lantiao.zhujiao_MP));
        Game.Play("hold Keypad0");
        Assert.Equal((100f, 100f, 8f), (Zhujiao_hopeng.zhujiao_HP, Zhujiao_lantiao.zhujiao_MP, Zhujiao_kz.Shanghai));
    }
}
