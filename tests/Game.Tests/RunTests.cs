/*
 * Plays runs in a started scene and checks movement, spawning, pickups, power-up timing,
 * deliveries, death and paid auto delivery. Tests mostly drive the game through StartRun, Type,
 * Catch and WaitFor, and assert on the bool that WaitFor returns. Where a random draw must give a
 * known result, Take and reflection reach Player's private trigger handler and bullet list. Saved
 * and PlayerPrefs set the stored progress a test starts from.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
        // A drag of 100 by 50 pixels should move the ninja 100/1280 of 17.4 units times 1.25 on x
        // (about 1.70) and 50/720 of 11 units times 1.25 on y (about 0.95), checked to two
        // decimals.
        Assert.Equal(start.x + 100 / 1280f * 17.4f * 1.25f, moved.x, 2);
        Assert.Equal(start.y + 50 / 720f * 11f * 1.25f, moved.y, 2);
        Type("touch 0 360\nmove 1280 360");
        // A drag across all 1280 pixels would carry the ninja well past the edge, but x stops at
        // 8.7, half of 17.4.
        Assert.Equal(8.7f, scene.player.transform.position.x, 2);
        // Lifting the finger pauses the game with timeScale 0 and the TouchPause overlay. A new
        // touch resumes it.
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
        // Meteors spawned beyond x 8.7 start right of the field.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Meteor"), m => m.transform.position.x > 8.7f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Items"));
        Type("click PauseBtn");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Canvas/Pause", Screen());
        Type("click Continue");
        Assert.Equal(1f, Time.timeScale);
        // Exiting and waiting 10 s must clear every meteor and item and bring back the title's
        // StartBtn.
        Type("click PauseBtn\nclick Exit\nwait 10");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Meteor"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Items"));
        Assert.Contains("Canvas/StartGame/StartBtn", Screen());
        NoErrors();
    }

    [Fact]
    public void CoinsGoldAndBoxesArePickedUp()
    {
        // With SaveCoinDouble at 2, a code-0 coin makes the count 2. The code-4 pickup then takes
        // it from 2 to 12, so it is worth 10.
        Saved("SaveCoinDouble", 2);
        StartRun();
        Catch("Items", g => g.GetComponent<Item>().itemCode == 0);
        Assert.True(WaitFor(() => scene.player.coinText.text == "2", 1));
        Catch("Items", g => g.GetComponent<Item>().itemCode == 4, 40);
        Assert.True(WaitFor(() => scene.player.coinText.text == "12", 1));
        // A Bonus pickup moves bonusNum from 5 into 0 to 4 and names the take animation after it.
        // A code-3 item then sets bonusNum to 6.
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
        // With upgrade levels of 2 saved for items 2, 3 and 4, skillMagnet reads 1.2.
        Assert.Equal(1.2f, scene.player.skillMagnet, 3);
        Catch("Items", g => g.GetComponent<Item>().itemCode == 1);
        bool swept = false;
        // The assignment inside the condition records whether the sweep case fired. In that case
        // the test stops here. Otherwise the effect must still be on 4 s later and off 0.6 s after
        // that.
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

    // the ninja takes the item at once, the power-up's draw of Random.Range(0, 4) being `kind`
    void Take(GameObject item, int kind = 0)
    {
        int seed = 0;
        while (true) { Random.InitState(seed); if (Random.Range(0, 4) == kind) break; seed++; }
        Random.InitState(seed);
        // Invoking the private handler through reflection with the item's Collider2D skips any
        // physics contact.
        typeof(Player).GetMethod("OnTriggerEnter2D", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scene.player, new object[] { item.GetComponent<Collider2D>() });
    }

    /// <summary>
    /// The invariant culture keeps a period as the decimal separator in the command; for example,
    /// 1.5 plus 1.2 gives "wait 2.7".
    /// </summary>
    static string Wait(float seconds) { return System.FormattableString.Invariant($"wait {seconds}"); }

    [Fact]
    public void AnEffectTakenAgainLastsItsFullTimeFromThenWithOneLaser()
    {
        StartRun();
        // The same pooled code-1 object is taken each time, and the seed picks the effect: 1 is
        // checked as magnet, 3 as fever.
        GameObject powerUp = ObjectGenerator.instance.itemPool1.pooler.First(g => g.GetComponent<Item>().itemCode == 1);
        Take(powerUp, 1);
        Type("wait 2");
        Take(powerUp, 1);
        // The second take comes 2 s after the first. Magnet is still on 1.5 s plus skillMagnet
        // after the second take and off 2 s later, so its time restarts from the renewal.
        Type(Wait(1.5f + scene.player.skillMagnet));
        Assert.True(scene.player.magnet.activeSelf);
        Type("wait 2");
        Assert.False(scene.player.magnet.activeSelf);

        Take(powerUp, 3);
        Type("wait 2");
        Take(powerUp, 3);
        // Each of the 90 steps snapshots which bullets are active and counts those that became
        // active during the step as new shots. The snapshot is matched by index, so the count
        // holds only while the list keeps its length across a step.
        var bullets = (List<GameObject>)typeof(Player).GetField("bullets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene.player);
        int shots = 0;
        for (int i = 0; i < 90; i++)
        {
            bool[] was = bullets.Select(b => b.activeSelf).ToArray();
            Runtime.Step();
            shots += bullets.Where((b, n) => b.activeSelf && !was[n]).Count();
        }
        Assert.InRange(shots, 7, 8); // one laser, a shot each 0.2 s
        // Fever is still on skillAttack seconds after the second take and off 2 s later.
        Type(Wait(scene.player.skillAttack));
        Assert.True(scene.player.feverTime);
        Type("wait 2");
        Assert.False(scene.player.feverTime);

        // Two fails come 1 s apart. Speed is still 0.96 at 2.5 s after the first and back to 1.25
        // a second later, so the slowdown counts from the second fail.
        scene.player.FailEffect();
        Type("wait 1");
        scene.player.FailEffect();
        Type("wait 1.5");
        Assert.Equal(0.96f, scene.player.speed, 3);
        Type("wait 1");
        Assert.Equal(1.25f, scene.player.speed, 3);
        NoErrors();
    }

    [Fact]
    public void ABonusBoxSetsItsBoxOrElseScoresOne()
    {
        StartRun();
        GameObject box = ObjectGenerator.instance.itemPool2.pooler[0];
        string score = scene.player.scoreText.text;
        // The box's current animation decides what Take does. 0_idle2 sets bonusNum to 2 and
        // leaves the score alone. idle6 keeps bonusNum and adds 1 to the score.
        box.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "0_idle2", true);
        Take(box);
        Assert.Equal(2, scene.player.bonusNum);
        Assert.Equal(score, scene.player.scoreText.text);
        box.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle6", true);
        Take(box);
        Assert.Equal(2, scene.player.bonusNum);
        Assert.Equal(int.Parse(score) + 1, int.Parse(scene.player.scoreText.text));
    }
}

public class DeliveryTests : GameTest
{
    [Fact]
    public void TheOrderedBoxDeliveredCountsAWrongOneFailsAndAMissedHouseFails()
    {
        StartRun();
        Assert.True(WaitFor(() => scene.house.orderDistance.activeSelf));
        Type("wait 0.1");
        // The order's distance is shown in whole meters before the box is delivered.
        Assert.Matches("Canvas/OrderDistance \"[0-9]+M\"", Screen());
        DeliverWithStar();
        Assert.Contains("Canvas/DeliveryText \"1\"", Screen());
        // The delivery lights slot 0 at full alpha and saves bonusStatus0 as 1.
        Assert.Equal(new Color(1, 1, 1, 1), scene.player.bonusImg[0].color);
        Assert.Equal(1, PlayerPrefs.GetInt("bonusStatus0"));
        Assert.NotNull(GameObject.Find("BestEffect(Clone)"));
        FlyTo(new Vector3(-5, 4, 0));

        int failed = scene.house.achievement_DeliveryfailCount;
        Assert.True(WaitFor(() => HouseInReach() != null, 40));
        // Adding 1 modulo 5 always gives a box number other than menuCheck within 0 to 4, for
        // example 4 becomes 0, so this delivery is wrong.
        scene.player.bonusNum = (scene.house.menuCheck + 1) % 5;
        CatchHouse();
        Assert.True(WaitFor(() => scene.player.failEffect.activeSelf, 1));
        Assert.Equal(failed + 1, scene.house.achievement_DeliveryfailCount);
        // The wrong box counts one fail and drops speed from 1.25 to 0.96 for less than 2.5 s.
        Assert.Equal(0.96f, scene.player.speed, 3);
        Type("wait 2.5");
        Assert.Equal(1.25f, scene.player.speed, 3);

        // The drag goes from the top of the screen to the bottom. A fail_1_ animation then plays
        // on a house while deliveryOk stays 1.
        Type("touch 640 0\nmove 640 720");
        Assert.True(WaitFor(() => scene.house.takeAni2.gameObject.activeSelf, 60));
        Assert.StartsWith("fail_1_", scene.house.takeAni2.AnimationState.Current);
        Assert.Equal(1, scene.house.deliveryOk);
        NoErrors();
    }

    [Fact]
    public void TheFifthSlotBringsBonusTimeThenTheSlotsReset()
    {
        // Slots 0 to 3 are saved as filled, so the star delivery fills the fifth.
        for (int i = 0; i < 4; i++) Saved("bonusStatus" + i, 1);
        StartRun();
        Assert.Equal(4, scene.player.bonusCount);
        DeliverWithStar();
        Assert.True(WaitFor(() => scene.player.bonusTime.activeSelf, 3));
        // During bonus time no meteor lies left of 8.7 and Fever objects spawn. When it ends,
        // every slot is dimmed and bonusCount and bonusStatus0 are 0.
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Meteor"), m => m.transform.position.x < 8.7f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Fever"));
        Assert.DoesNotContain("Slot0", Screen());
        Assert.True(WaitFor(() => !scene.player.bonusTime.activeSelf, 10));
        Assert.Equal(0, scene.player.bonusCount);
        Assert.All(scene.player.bonusImg, slot => Assert.Equal(0.11764706f, slot.color.a, 4));
        Assert.Equal(0, PlayerPrefs.GetInt("bonusStatus0"));
        NoErrors();
    }

    [Fact]
    public void InStageTwoTheShoppingDogComesBy()
    {
        // Saved progress unlocks and selects stage 2.
        Saved("StageDeliverySum1", 100);
        Saved("StageStatus", 2);
        Saved("Stage", 2);
        StartRun();
        Assert.Equal("idle9", scene.menu.supportItem.AnimationName);
        // The code-5 item brings supportUsa on within 2 s and off within 1 s more, leaving
        // supportItem at x -12.
        Catch("Items", g => g.GetComponent<Item>().itemCode == 5, 40);
        Assert.True(WaitFor(() => scene.player.supportUsa.gameObject.activeSelf, 2));
        Assert.True(WaitFor(() => !scene.player.supportUsa.gameObject.activeSelf, 1));
        Assert.Equal(-12f, scene.menu.supportItem.transform.position.x);
        NoErrors();
    }
}

public class DeathTests : GameTest
{
    void Crash()
    {
        Catch("Meteor");
        // Waits for either panel, so the same crash helper works whatever hp remains.
        Assert.True(WaitFor(() => scene.menu.ContinuePanel.activeSelf || scene.menu.ResultPanel.activeSelf, 3));
    }

    [Fact]
    public void ContinueForCoinsThenByVideoThenTheResult()
    {
        // Coin is stored as a string. 120 pays one 50-coin continue and leaves 70.
        PlayerPrefs.SetString("Coin", "120");
        PlayerPrefs.Save();
        StartRun(hp: 1);
        Crash();
        Assert.Contains("Canvas/ContinuePanel/CoinIcon_Shadow/Text \"50\"", Screen());
        Assert.DoesNotContain("Cover", Screen());
        Type("click CoinIcon_Shadow");
        Assert.Equal("70", scene.player.coinText.text);
        Assert.False(scene.menu.ContinuePanel.activeSelf);
        Assert.True(WaitFor(() => scene.player.control, 5));
        // On the second crash the coin button is covered and does not answer, so only the video
        // continue is left. The third crash goes straight to the result.
        Crash();
        Assert.Contains("Canvas/ContinuePanel/Cover", Screen());
        Assert.Contains("does not answer", Type("click CoinIcon_Shadow"));
        Type("click Movie");
        Assert.Contains("ad rewardedVideo shown", printed.ToString());
        Assert.False(scene.menu.ContinuePanel.activeSelf);
        Assert.True(WaitFor(() => scene.player.control, 5));
        Crash();
        Assert.True(scene.menu.ResultPanel.activeSelf);
        NoErrors();
    }

    [Fact]
    public void TheResultTotalsSavesBestsReportsAndRewardsInTurn()
    {
        Saved("achievement_DeadCount", 9);
        StartRun(hp: 1000);
        DeliverWithStar();
        // hp 1000 keeps the ninja alive through the delivery. Dropping player_hp to 1 then lets
        // one meteor end the run.
        scene.player.player_hp = 1;
        Catch("Meteor");
        Assert.True(WaitFor(() => scene.menu.ContinuePanel.activeSelf, 3));
        Type("click Close\nwait 0.1");
        string result = Screen();
        int distance = scene.disMachine.distance, score = scene.player.score;
        // The total is score plus distance plus 20; for example, score 35 and distance 120 give
        // 175.
        Assert.Contains("ResultList/TotalScoreNum \"" + (score + distance + 20) + "\"", result);
        Assert.Contains("Canvas/ResultPanel/BestRecord/Brnum \"1\"", result);
        Assert.Equal(1, PlayerPrefs.GetInt("SaveDelivery"));
        Assert.Equal(distance, PlayerPrefs.GetInt("BestDistance"));
        Assert.Equal(score + distance + 20, PlayerPrefs.GetInt("BestTotalScore"));
        Assert.Equal(score.ToString(), PlayerPrefs.GetString("BestScore"));
        Assert.Equal(3, Social.scores.Count);
        Assert.Contains(GoogleManager.IDs.dead00, Social.achievements.Keys);
        Assert.Contains("ResultList/DeliveryNum \"1 / 1 ◀Best\"", Type("click BestRecordOk\nscreen"));
        // Stage 1 shows 1%: one delivery of the 100 that stage 2 needs.
        Assert.Contains("Canvas/StageSelect/Stage1/Status1 \"1%\"", Type("click BackBtn\nwait 1\nscreen"));

        // the first play's mission reward, and on with the next missions
        Assert.Equal(2, PlayerPrefs.GetInt("PetKey1"));
        Assert.Equal(1, scene.pet.petNum);
        NoErrors();
    }

    [Fact]
    public void TheRewardBoxShowsTheGiftAndItsExitGoesOnToTheNextMission()
    {
        Saved("achievement_DeadCount", 9);
        StartRun(hp: 1);
        Catch("Meteor");
        Assert.True(WaitFor(() => scene.menu.ContinuePanel.activeSelf, 3));
        Type("click Close\nwait 0.1");
        // After RewardOk closes the Kitty box, btnCode is 1.
        Assert.Contains("Canvas/RewardBox/Name \"Kitty\"", Screen());
        Type("click RewardOk\nwait 0.1");
        Assert.DoesNotContain("RewardBox", Screen());
        Assert.Equal(1, scene.menu.btnCode);
        while (!scene.ads.freeCoinBtn.activeSelf) scene.ads.CheckAds();
        int coins = int.Parse(PlayerPrefs.GetString("Coin", "0"));
        Type("click FreeCoinBtn");
        Assert.Equal((coins + 50).ToString(), scene.menu.ResultList.transform.Find("CoinNum").GetComponent<UnityEngine.UI.Text>().text);
        NoErrors();
    }
}

public class AutoDeliveryTests : GameTest
{
    [Fact]
    public void BoughtAutoDeliveryFliesFourTimesFasterUntilItsDeliveriesThenNormalPlay()
    {
        // 12 saved deliveries bring the offer. 400 coins pay the 50 price, leaving 350.
        Saved("SaveDelivery", 12);
        PlayerPrefs.SetString("Coin", "400");
        PlayerPrefs.Save();
        Start();
        Type("wait 8\nclick StartBtn\nwait 0.5\nclick AutoDelivery1");
        Assert.Equal("350", scene.player.coinText.text);
        // Auto delivery runs at timeScale 4 with magnet, shield and its effect on. Pausing and
        // continuing restores 4, not 1.
        Assert.Equal(4f, Time.timeScale);
        Assert.True(scene.player.magnet.activeSelf && scene.player.shield.activeSelf && scene.house.autoDeliveryEfc.activeSelf);
        Type("click PauseBtn\nclick Continue");
        Assert.Equal(4f, Time.timeScale);
        // At 7 deliveries play returns to normal: timeScale 1, magnet off, control back and
        // btnCode 3.
        Assert.True(WaitFor(() => scene.house.deliveryOk == 7, 60));
        Type("wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(scene.player.magnet.activeSelf);
        Assert.True(scene.player.control);
        Assert.Equal(3, scene.menu.btnCode);
        NoErrors();
    }

    [Fact]
    public void AutoDeliveryNeedsItsPriceInCoins()
    {
        Saved("SaveDelivery", 12);
        // 49 is one coin short of 50, so the menu refuses, time stays at 1 and the coins are
        // untouched.
        PlayerPrefs.SetString("Coin", "49");
        PlayerPrefs.Save();
        Start();
        Type("wait 8\nclick StartBtn\nwait 0.5\nclick AutoDelivery1");
        Assert.Contains("Canvas/Menu/AutoDelivery \"Not enough coins.\"", Screen());
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("49", scene.player.coinText.text);
    }
}
