using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FrontEndTests
{
    [Fact]
    public void TutorialMarksTheFourKeysThenItsButtonGoesToTheMenu()
    {
        Game.Start("1_caozuo_UI");
        Game.Play("hold X");
        Assert.Null(Game.Find("A_TZ"));
        Assert.True(Game.Find("X(Clone)"));
        Assert.Equal(0, Game.Get<SpriteRenderer>("Tishi_UI").color.a);
        Game.Play("hold A", "hold D", "hold J", "hold K");
        foreach (string hint in new[] { "A_TZ", "D_TZ", "J_TZ", "K_TZ" }) Assert.True(Game.Find(hint));
        Assert.Equal(255, Game.Get<Text>("Tisi_Text").color.a);
        Assert.Equal(255, Game.Get<Image>("Button").color.a);
        Game.Play("click Button");
        Assert.Equal("2_kaishijiemian_01", SceneManager.GetActiveScene().name);
        Assert.Equal("false", PlayerPrefs.GetString("Name_a"));
    }
}
