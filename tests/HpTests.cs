/*
 * Checks that the battle scene clamps HP to between 0 and 100 within one wait, shows it as text,
 * sizes the HP bar by it and stores it under Score_a.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HpTests
{
    [Fact]
    public void HpIsKeptWithinZeroAndMaxShownAndSaved()
    {
        Game.Start("5_zhandojiemian_02");
        Zhujiao_hopeng.zhujiao_HP = 130;
        Game.Play("wait 1");
        Assert.Equal(100, Zhujiao_hopeng.zhujiao_HP);
        Assert.Equal("100/100", Game.Get<Text>("Siwang_UI/Zhezhao/Zhujiao_ho_ziti").text);
        Zhujiao_hopeng.zhujiao_HP = 50;
        Game.Play("wait 1");
        // At 50 HP the bar is half of 4.28 tall, to three decimal places.
        Assert.Equal(4.28f / 2, Game.Get<SpriteRenderer>("HP_02").size.y, 3);
        Zhujiao_hopeng.zhujiao_HP = -5;
        Game.Play("wait 1");
        Assert.Equal(0, PlayerPrefs.GetFloat("Score_a", -1));
        Assert.Equal("0/100", Game.Get<Text>("Siwang_UI/Zhezhao/Zhujiao_ho_ziti").text);
    }
}
