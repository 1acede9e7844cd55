using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HpTests
{
    [Fact]
    public void HpIsKeptWithinZeroAndMaxAndSaved()
    {
        Engine.Start("test");
        PlayerPrefs.DeleteAll();
        GameObject text = new GameObject("Zhujiao_ho_ziti");
        text.AddComponent<Text>();
        text.AddComponent<Zhujiao_hopeng>();
        Zhujiao_hopeng.Zhujiao_zuida_HP = 100;
        Zhujiao_hopeng.zhujiao_HP = 130;
        Engine.RunFrame();
        Assert.Equal(100, Zhujiao_hopeng.zhujiao_HP);
        Assert.Equal("100/100", text.GetComponent<Text>().text);
        Zhujiao_hopeng.zhujiao_HP = -5;
        Engine.RunFrame();
        Assert.Equal(0, PlayerPrefs.GetFloat("Score_a", -1));
        Assert.Equal("0/100", text.GetComponent<Text>().text);
    }
}
