using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    static bool Active(string name) { return GameObject.Find(name) != null; }

    [Fact]
    public void TheNinjaFollowsTheDragInsideTheFieldAndReleasingPauses()
    {
        StartRun();
        Vector3 start = scene.player.transform.position;
        Type("touch 640 360\nmove 740 410");
        Vector3 moved = scene.player.transform.position;
        Assert.Equal(start.x + 100 / 1280f * 17.4f * 1.25f, moved.x, 2);
        Assert.Equal(start.y + 50 / 720f * 11f * 1.25f, moved.y, 2);
        Type("touch 0 360\nmove 1280 360");
        Assert.Equal(8.7f, scene.player.transform.position.x, 2);
        Type("release");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Canvas/TouchPause", Screen());
        Type("touch 640 360");
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("TouchPause", Screen());
    }

    [Fact]
    public void MeteorsAndItemsComeFromTheRightUntilTheRunIsLeft()
    {
        StartRun();
        Assert.Contains(GameObject.FindGameObjectsWithTag("Meteor"), m => m.transform.position.x > 8.7f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Items"));
        Type("click PauseBtn");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Canvas/Pause", Screen());
        Type("click Continue");
        Assert.Equal(1f, Time.timeScale);
        Type("click PauseBtn\nclick Exit\nwait 10");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Meteor"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Items"));
        Assert.Contains("Canvas/StartGame/StartBtn", Screen());
        NoErrors();
    }

    [Fact]
    public void CoinsGoldAndBoxesArePickedUp()
    {
        Saved("SaveCoinDouble", 2);
        StartRun();
        Catch("Items", g => g.GetComponent<Item>().itemCode == 0);
        Assert.True(WaitFor(() => scene.player.coinText.text == "2", 1));
        Catch("Items", g => g.GetComponent<Item>().itemCode == 4, 40);
        Assert.True(WaitFor(() => scene.player.coinText.text == "12", 1));
        Catch("Bonus");
        Assert.True(WaitFor(() => scene.player.bonusNum != 5, 1));
        Assert.InRange(scene.player.bonusNum, 0, 4);
        Assert.Equal("0_idle_" + scene.player.bonusNum, scene.player.take.AnimationName);
        Catch("Items", g => g.GetComponent<Item>().itemCode == 3);
        Assert.True(WaitFor(() => scene.player.bonusNum == 6, 1));
        NoErrors();
    }

    [Fact]
    public void APowerUpGivesOneEffectForItsUpgradedTime()
    {
        Saved("SaveItem2", 2);
        Saved("SaveItem4", 2);
        Saved("SaveItem3", 2);
        StartRun();
        Assert.Equal(1.2f, scene.player.skillMagnet, 3);
        Catch("Items", g => g.GetComponent<Item>().itemCode == 1);
        bool swept = false;
        Assert.True(WaitFor(() => scene.player.magnet.activeSelf || scene.player.shield.activeSelf || scene.player.feverTime
            || (swept = GameObject.Find("SweepEffect(Clone)") != null), 1));
        if (!swept)
        {
            Type("wait 4");
            Assert.True(scene.player.magnet.activeSelf || scene.player.shield.activeSelf || scene.player.feverTime);
            Type("wait 0.6");
            Assert.False(scene.player.magnet.activeSelf || scene.player.shield.activeSelf || scene.player.feverTime);
        }
        NoErrors();
    }
}
