/*
 * Starts the title scene or the ReStartGame or ReTry entry and checks what each shows and when a
 * run begins. Within 8 s the title goes from the company logo to the game logo, stage select,
 * StartBtn and bgm0. ReStartGame skips the logo, and ReTry starts a run with no click.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void TitleFadesInWithStageSelectStartButtonMusicAndTexts()
    {
        Start();
        string early = Screen();
        Assert.Contains("Canvas/StartGame/CompanyLogo", early);
        Assert.DoesNotContain("StartBtn", early);
        Vector3 before = scene.player.transform.position;
        Type("wait 8");
        string title = Screen();
        Assert.Contains("Canvas/StartGame/Game_Logo [title_1]", title);
        Assert.Contains("Canvas/StageSelect/Stage1", title);
        Assert.Contains("Canvas/StartGame/StartBtn", title);
        Assert.Contains("SoundMgr playing bgm0", title);
        Assert.DoesNotContain("CompanyLogo", title);
        // The ninja moves during the title, so its position differs after 8 s.
        Assert.NotEqual(before, scene.player.transform.position);
        Assert.Equal("Kim Ninja", scene.textChange.cha00Name.text);
        string[] filledElsewhere = { "diaryIndex", "diary", "autoDelivery1", "autoDelivery2", "autoDelivery3", "popUpIndex", "rewardName", "rewardMessage", "continuePlayCoin" };
        // Every public Text field of TextChange not named in the list must hold non-empty text
        // once the title is up.
        Assert.All(typeof(TextChange).GetFields().Where(f => f.FieldType == typeof(Text) && !filledElsewhere.Contains(f.Name)),
            f => Assert.NotEqual("", ((Text)f.GetValue(scene.textChange)).text));
        NoErrors();
    }

    [Fact]
    public void StartButtonBeginsARunWithTheHud()
    {
        Start();
        // Raising player_hp keeps meteors from ending the run during the 4 s wait.
        scene.player.player_hp = 100;
        Type("wait 8\nclick StartBtn\nwait 4");
        string run = Screen();
        Assert.Matches("Canvas/DistanceText \"[1-9][0-9]*M\"", run);
        Assert.Contains("Canvas/DeliveryText \"0\"", run);
        Assert.Contains("Canvas/CoinText", run);
        Assert.DoesNotContain("AutoDelivery1", run);
        Assert.Contains("Player (-5.00, 1.25)", run);
        Assert.True(scene.player.control);
        // Clicking a button that does not exist is reported as "no button".
        Assert.Contains("no button Nothing", Type("click Nothing"));
        NoErrors();
    }

    [Fact]
    public void AutoDeliveryIsOfferedWithACountdownFromTenBestDeliveries()
    {
        PlayerPrefs.SetInt("SaveDelivery", 12);
        PlayerPrefs.Save();
        Start();
        Type("wait 8\nclick StartBtn\nwait 0.5");
        string offer = Screen();
        // With 12 saved deliveries the offer counts down from 3. 3 s later it is gone and btnCode
        // is 3.
        Assert.Contains("Canvas/Menu/AutoDelivery \"3\"", offer);
        Assert.Contains("Canvas/Menu/AutoDelivery/AutoDelivery1", offer);
        Type("wait 3");
        Assert.DoesNotContain("AutoDelivery1", Screen());
        Assert.Equal(3, scene.menu.btnCode);
    }

    [Fact]
    public void ReStartGameShowsTheTitleWithoutTheLogoAndStartsARun()
    {
        Start("ReStartGame");
        scene.player.player_hp = 100;
        Type("wait 0.5");
        string title = Screen();
        Assert.DoesNotContain("CompanyLogo", title);
        Assert.Contains("Canvas/StartGame/StartBtn", title);
        Type("click StartBtn\nwait 4");
        Assert.Contains("Canvas/DistanceText", Screen());
        Assert.True(scene.player.control);
        NoErrors();
    }

    [Fact]
    public void ReTryStartsARunByItself()
    {
        Start("ReTry");
        scene.player.player_hp = 100;
        Type("wait 4");
        Assert.Contains("Canvas/DistanceText", Screen());
        Assert.True(scene.player.control);
        // The ReTry object is gone once the run starts.
        Assert.Null(GameObject.Find("ReTry"));
        NoErrors();
    }
}
