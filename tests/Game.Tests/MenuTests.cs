/*
 * Clicks through the title menus as a player would, then checks what the game keeps in
 * PlayerPrefs, shows in the screen listing and prints: the character, pet, workshop and cash
 * shops, stage choice, sound and store buttons, the store version check, interstitial timing, the
 * back key and progress seen by a second start. Each test has its own prefs file, and both it and
 * printed carry over across the Start calls within one test.
 */
using System.Linq;
using com.quareza.braroto.mylibrary;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Coins are saved as a string under Coin, not as an int.
    /// </summary>
    void Coins(string coins) { PlayerPrefs.SetString("Coin", coins); PlayerPrefs.Save(); }

    /// <summary>
    /// This is the shop dialog's message, which shows how far a purchase got.
    /// </summary>
    string Popup() { return scene.menu.PopupBtn.transform.Find("ShopIndex").GetComponent<Text>().text; }

    [Fact]
    public void ACharacterIsBoughtWithEnoughCoinsChargeLeadsToTheCashShopAndAnOwnedOneIsChosen()
    {
        Coins("600");
        // A saved 2 marks character 5 as owned, the same value that buying character 1 writes
        // below.
        Saved("characterKey5", 2);
        Start();
        Type("wait 8\nclick ChaShopBtn");
        Assert.Contains("Canvas/Coin \"600\"", Screen());
        Assert.Contains("Canvas/CharacterShop/Cha19/Price \"2400G\"", Screen());
        Type("click Cha02\nclick No");
        Assert.False(scene.menu.PopupBtn.activeSelf);
        Type("click Cha01");
        Assert.Equal("Buy this character?", Popup());
        Type("click Yes");
        Assert.Equal("Payment complete.", Popup());
        // With 100 of 600 left, character 1 costs 500 coins.
        Assert.Equal("100", PlayerPrefs.GetString("Coin"));
        Assert.Equal(2, PlayerPrefs.GetInt("characterKey1"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayCharacter"));
        Assert.True(scene.player.player[1].activeSelf);
        Assert.Contains("Canvas/CharacterShop/Cha01 <sel_btn>", Screen());
        Assert.Contains("Canvas/CharacterShop/Cha01/Price \"\"", Screen());
        Assert.Contains(GoogleManager.IDs.characterBuy00, Social.achievements.Keys);
        Type("click Ok\nclick Cha19\nclick Yes");
        Assert.Equal("Not enough coins.", Popup());
        // While the Not enough coins popup is up, no press reaches Cha01.
        Assert.Contains("button Cha01 does not answer", Type("click Cha01"));
        Type("click Charge");
        Assert.Contains("Canvas/CashShop/Cash00", Screen());
        // An owned character, and character 0, is chosen without any confirmation popup.
        Type("click BackBtn\nclick ChaShopBtn\nclick Cha05");
        Assert.False(scene.menu.PopupBtn.activeSelf);
        Assert.True(scene.player.player[5].activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("PlayCharacter"));
        Type("click Cha00");
        Assert.False(scene.menu.PopupBtn.activeSelf);
        Assert.True(scene.player.player[0].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayCharacter"));
        NoErrors();
    }

    [Fact]
    public void ABoughtPetFollowsTheNinja()
    {
        Coins("900");
        Start();
        // With 100 of 900 left, pet 1 costs 800 coins.
        Type("wait 8\nclick PetShopBtn\nclick Pet01\nclick Yes\nclick Ok");
        Assert.Equal("100", PlayerPrefs.GetString("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayPet"));
        Assert.True(scene.pet.pet[1].activeSelf && !scene.pet.pet[0].activeSelf);
        Type("click BackBtn\nclick StartBtn\nwait 6");
        Vector3 gap = scene.pet.transform.position - scene.player.transform.position;
        // Six seconds into the run, the pet trails up to 3 units behind the ninja and at most 2
        // above it.
        Assert.InRange(gap.x, -3f, 0f);
        Assert.InRange(gap.y, -0.1f, 2f);
    }

    [Fact]
    public void WorkshopUpgradesLevelUpToFiveAndReachTheNinja()
    {
        Coins("30000");
        Start();
        Type("wait 8\nclick WorkShopBtn");
        Assert.Contains("Canvas/WorkShop/Work00/Price \"7000G\"", Screen());
        // Work00 is a one-time purchase: 30000 - 7000 = 23000 coins, and it is saved as 2.
        Type("click Work00\nclick Yes\nclick Ok");
        Assert.Equal("23000", PlayerPrefs.GetString("Coin"));
        Assert.Contains("Canvas/WorkShop/Work00 <sel_btn>", Screen());
        Assert.Equal(2, PlayerPrefs.GetInt("SaveItem0"));
        // These are the prices shown after each level, empty at level 5. The coins confirm them:
        // 23000 - 6000 = 17000 spent, which is 1000 + 2500 + 5000 + 8000 = 16500 plus 500 for the
        // first level.
        string[] prices = { "1000G", "2500G", "5000G", "8000G", "" };
        float[] magnet = { 0.6f, 1.2f, 1.8f, 2.4f, 3f };
        for (int level = 1; level <= 5; level++)
        {
            Type("click Work02");
            Assert.Equal("Level up this item?", Popup());
            Type("click Yes");
            Assert.Equal("Level up!", Popup());
            Type("click Ok");
            Assert.Equal(magnet[level - 1], scene.player.skillMagnet, 3);
            Assert.Equal(prices[level - 1], scene.shopBtn.itemBtn[2].GetComponentInChildren<Text>().text);
            Assert.Equal(level, PlayerPrefs.GetInt("SaveItem2"));
        }
        Assert.Equal("6000", PlayerPrefs.GetString("Coin"));
        Type("click Work02");
        Assert.False(scene.menu.PopupBtn.activeSelf);
        // The 6000 coins left pay for one level each of items 4 and 3.
        Type("click Work04\nclick Yes\nclick Ok\nclick Work03\nclick Yes\nclick Ok");
        Assert.Equal(0.6f, scene.player.skillShield, 3);
        Assert.Equal(0.6f, scene.player.skillAttack, 3);
        // There are seven level-ups: five of item 2 and one each of items 4 and 3. The Work00
        // purchase does not count.
        Assert.Equal(7, PlayerPrefs.GetInt("achievement_LevelUpCount"));
        Assert.Contains(GoogleManager.IDs.levelUp01, Social.achievements.Keys);
        Assert.Equal(2, PlayerPrefs.GetInt("PetKey2"));
        NoErrors();
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndOnlyAReportedPaymentGivesTheProduct()
    {
        Coins("100");
        Start();
        Type("wait 8\nclick CashShopBtn\nclick Cash02\nclick Yes");
        // The stub plug-in answers every Patment call unpaid, so the shop shows its cancel message
        // and the coins stay at 100.
        Assert.Contains("payment Patment2 asked: not paid", printed.ToString());
        Assert.Equal("Payment cancelled.", Popup());
        Assert.Equal("100", PlayerPrefs.GetString("Coin"));
        // A payment reported later through the plug-in callback still delivers: product 2 adds 500
        // coins, taking 100 to 600.
        UnityBinder.ReportPayment("2");
        Assert.Equal("600", PlayerPrefs.GetString("Coin"));
        Type("click Ok\nclick Cash01\nclick Yes");
        UnityBinder.ReportPayment("1");
        Assert.Equal(2, PlayerPrefs.GetInt("SaveCoinDouble"));
        Type("click Ok\nclick Cash00\nclick Yes");
        // Ad removal takes effect only when product 0's payment is reported, not when it is asked
        // for.
        Assert.False(scene.menu.adsOut);
        UnityBinder.ReportPayment("0");
        Assert.True(scene.menu.adsOut);
        Assert.Equal(2, PlayerPrefs.GetInt("SaveAdOut"));
        Assert.Contains("Canvas/CashShop/Cash00 <sel_btn>", Screen());
        NoErrors();
    }
}

public class SettingsTests : GameTest
{
    [Fact]
    public void UnlockedStagesChangeBackgroundsHousesMonstersAndOrdersAndAreSaved()
    {
        // These saved delivery sums and this status are what let the Stage3 click below take
        // effect.
        Saved("StageDeliverySum1", 100);
        Saved("StageDeliverySum2", 300);
        Saved("StageStatus", 3);
        Start();
        Type("wait 8\nclick Stage3");
        string screen = Screen();
        Assert.Contains("Canvas/StageSelect/Select3", screen);
        Assert.Equal("stage3_bg0", scene.stageSelect.bg1[0].sprite.name);
        Assert.Equal("stage3_house4", scene.stageSelect.bgHouse5[1].sprite.name);
        // For stage 3 the houses play idle2 and the monsters idle3.
        Assert.Equal("idle2", scene.house.houseTarget[0].GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Equal("idle3", scene.generator.monsterPool1.pooler[0].GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Equal(3, PlayerPrefs.GetInt("Stage"));
        Assert.Equal(5, PlayerPrefs.GetInt("SaveItem6"));
        Type("click Stage1");
        Assert.Equal("stage1_bg0", scene.stageSelect.bg1[0].sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
    }

    [Fact]
    public void TheOptionButtonTurnsTheSoundOffAndOnAndSavesIt()
    {
        Start();
        Type("wait 8\nclick OptionBtn");
        // With the sound off, no SoundMgr line is listed and SoundStatus is 1; turned on again,
        // bgm0 plays and SoundStatus is 0.
        Assert.DoesNotContain("SoundMgr", Screen());
        Assert.Contains("Canvas/ButtonMain/OptionBtn <sound_off>", Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("SoundStatus"));
        Type("click OptionBtn");
        Assert.Contains("SoundMgr playing bgm0", Screen());
        Assert.Equal(0, PlayerPrefs.GetInt("SoundStatus"));
    }

    [Fact]
    public void GooglePlayButtonsSignInShowWhatIsKeptAndOpenTheStore()
    {
        Start();
        Type("wait 8\nclick GooglePlayBtn");
        Assert.Contains("Canvas/ButtonMain/SubGooglePlay/AchievementsBtn", Screen());
        Type("click GooglePlayBtn");
        Assert.DoesNotContain("SubGooglePlay", Screen());
        // GooglePlayBtn toggles its sub-menu, so it is clicked again before each of its buttons.
        string shown = Type("click GooglePlayBtn\nclick AchievementsBtn\nclick GooglePlayBtn\nclick LeaderboardBtn\nclick GooglePlayBtn\nclick MoreGamesBtn\nclick MarketBtn\nclick BannerBtn\nclick Banner1\nclick Banner4");
        string said = printed.ToString();
        Assert.Contains("achievements:", said);
        Assert.Contains("leaderboards: " + "CgkIg4Htss4cEAIQBg 0", said);
        Assert.Contains("open http://play.google.com/store/apps/dev?id=0000000000000000000", said);
        Assert.Contains("open https://play.google.com/store/apps/details?id=YOUR_APP_ID", said);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.soltato.SG.en.androidgp", said);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.elvitec.knight.google.gl", said);
    }

    [Fact]
    public void AHigherStoreVersionStopsTheTitleWithTheUpdateNotice()
    {
        // Store version 1.0.1 is above app version 1.0.0, so the title stops at the update notice
        // and shows no StartBtn.
        System.Environment.SetEnvironmentVariable("NINJA_STORE_VERSION", "1.0.1");
        Start();
        Type("wait 8");
        string screen = Screen();
        Assert.Contains("Canvas/PopupBtn/ShopIndex \"A new version is out. Please update.\"", screen);
        Assert.Contains("Canvas/PopupBtn/Update", screen);
        Assert.DoesNotContain("StartBtn", screen);
        Type("click Update");
        Assert.Contains("open market://details?id=com.elvitec.bdninja.google.kr", printed.ToString());

        // App 1.10.0 against store 1.9.0 gives no notice, so the check does not compare them as
        // plain text, where 1.10.0 would sort below 1.9.0.
        com.quareza.braroto.mylibrary.UnityBinder.AppVersion = "1.10.0";
        System.Environment.SetEnvironmentVariable("NINJA_STORE_VERSION", "1.9.0");
        Start();
        Type("wait 8");
        Assert.Contains("Canvas/StartGame/StartBtn", Screen());
        Assert.DoesNotContain("PopupBtn/Update", Screen());
    }

    [Fact]
    public void InterstitialsComeNowAndThenAfterSixtySecondsAndNeverAfterAdRemoval()
    {
        Start();
        Type("wait 8");
        for (int i = 0; i < 20; i++) Type("click ChaShopBtn\nclick BackBtn");
        Assert.DoesNotContain("interstitial", printed.ToString());
        // 8 + 53 = 61 seconds takes the game past sixty. An interstitial then comes on some round
        // trips rather than each one, so up to 40 are tried.
        Type("wait 53");
        for (int i = 0; i < 40 && !printed.ToString().Contains("interstitial"); i++) Type("click ChaShopBtn\nclick BackBtn");
        Assert.Contains("interstitial", printed.ToString());

        Saved("SaveAdOut", 2);
        Start();
        Type("wait 61");
        for (int i = 0; i < 40; i++) Type("click ChaShopBtn\nclick BackBtn");
        // printed still holds the first start's output, so exactly one interstitial in total means
        // none came after SaveAdOut 2.
        Assert.Equal(1, printed.ToString().Split("interstitial").Length - 1);
    }
}

public class BackKeyTests : GameTest
{
    [Fact]
    public void OnTheTitleBackAsksToQuit()
    {
        Start();
        Type("wait 8\nback");
        Assert.Contains("Canvas/PopupBtn/ShopIndex \"Quit the game?\"", Screen());
        Type("click QuiteNo");
        Assert.Contains("Canvas/StartGame/StartBtn", Screen());
        // Back on the title, then More Game, opens the developer page; after two more backs the
        // popup is closed.
        Type("back\nclick MoreGame");
        Assert.Contains("open http://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", printed.ToString());
        Type("back\nback");
        Assert.False(scene.menu.PopupBtn.activeSelf);
        Type("back\nclick QuiteYes");
        Assert.True(Runtime.quit);
    }

    [Fact]
    public void BackLeavesShopsAndTheResultAndPausesARun()
    {
        Saved("SaveDelivery", 12);
        Start();
        Type("wait 8\nclick PetShopBtn\nback");
        Assert.False(scene.menu.PetShop.activeSelf);
        Assert.Contains("Canvas/StartGame/StartBtn", Screen());
        // SaveDelivery 12 was saved before this start. A back half a second into the run must
        // leave AutoDelivery[0] hidden and btnCode at 3.
        Type("click StartBtn\nwait 0.5\nback");
        Assert.False(scene.menu.AutoDelivery[0].activeInHierarchy);
        Assert.Equal(3, scene.menu.btnCode);
        // Spare hp keeps the ninja alive. Back pauses the run with timeScale 0, and a second back
        // resumes it at 1.
        scene.player.player_hp = 1000;
        Type("back");
        Assert.True(scene.menu.Pause.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Type("back");
        Assert.False(scene.menu.Pause.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // hp 0 followed by GameOverMenu brings up the result panel, which back leaves for the
        // title.
        scene.player.player_hp = 0;
        scene.menu.GameOverMenu();
        Type("wait 0.1\nback");
        Assert.False(scene.menu.ResultPanel.activeSelf);
        Assert.Contains("Canvas/StartGame/StartBtn", Screen());
        NoErrors();
    }
}

public class SavedProgressTests : GameTest
{
    [Fact]
    public void ASecondStartSeesWhatTheFirstSaved()
    {
        // The 2000 coins pay for character 1 (500), pet 1 (800) and one level of item 2 (500, as
        // in the workshop test), leaving 200 before the run.
        PlayerPrefs.SetString("Coin", "2000");
        PlayerPrefs.Save();
        Start();
        Type("wait 8\nclick ChaShopBtn\nclick Cha01\nclick Yes\nclick Ok\nclick BackBtn");
        Type("click PetShopBtn\nclick Pet01\nclick Yes\nclick Ok\nclick BackBtn");
        Type("click WorkShopBtn\nclick Work02\nclick Yes\nclick Ok\nclick BackBtn\nclick OptionBtn\nclick StartBtn");
        scene.player.player_hp = 1000;
        Assert.True(WaitFor(() => scene.player.control, 10));
        DeliverWithStar();
        // With 1 hp, the next meteor ends the run and brings up the continue panel, which Close
        // declines.
        scene.player.player_hp = 1;
        Catch("Meteor");
        Assert.True(WaitFor(() => scene.menu.ContinuePanel.activeSelf, 3));
        Type("click Close\nwait 0.1");
        int distance = scene.disMachine.distance;
        // What the first run left is kept here, to compare after a fresh Start over the same prefs
        // file.
        string coins = PlayerPrefs.GetString("Coin"), best = scene.player.bestScoreText.text;

        Start();
        Type("wait 8");
        Assert.Equal(coins, scene.player.coinText.text);
        Assert.Equal(best, scene.player.bestScoreText.text);
        Assert.Equal(distance + "M", scene.disMachine.bestDistanceText.text);
        Assert.Equal("1", scene.house.bestDeliveryText.text);
        Assert.True(scene.player.player[1].activeSelf);
        Assert.True(scene.pet.pet[1].activeSelf);
        Assert.Equal(0.6f, scene.player.skillMagnet, 3);
        Assert.Equal("1000G", scene.shopBtn.itemBtn[2].GetComponentInChildren<Text>().text);
        Assert.DoesNotContain("SoundMgr", Screen());
        // The second start also restores a bonus count of 1, with the first bonus image at alpha
        // 200 of 255, and stage 1 at 1%.
        Assert.Equal(1, scene.player.bonusCount);
        Assert.Equal(200 / 255f, scene.player.bonusImg[0].color.a, 3);
        Assert.Contains("Canvas/StageSelect/Stage1/Status1 \"1%\"", Screen());
        NoErrors();
    }
}
