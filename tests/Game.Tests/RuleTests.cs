/*
 * Checks the reward, achievement and stage-unlock rules by calling GoogleManager, the stage menu
 * and the shield directly on a started scene. Each test then reads the reward box, the saved
 * PlayerPrefs and the Social record to see what was granted.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void DeliveryMissionRewardsItsCharacterFromThreeAndOtherwiseGoesOn()
    {
        Start();
        Type("wait 1");
        scene.googleManager.DeliveryOkReward(2);
        Type("wait 0.1");
        Assert.False(scene.googleManager.rewardBox.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("characterKey1"));
        // A count of 2 earns nothing and leaves characterKey1 at 0. At 3 the box names the
        // character, characterKey1 becomes 2, and that character becomes the one played, so
        // player[1] turns on.
        scene.googleManager.DeliveryOkReward(3);
        Type("wait 0.1");
        Assert.Contains("Canvas/RewardBox/Name \"Red Ninja\"", Screen());
        Assert.Equal(2, PlayerPrefs.GetInt("characterKey1"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayCharacter"));
        Assert.True(scene.player.player[1].activeSelf);
    }

    [Fact]
    public void AnOwnedRewardIsSkippedForTheNextMission()
    {
        // Character 3 is saved as already owned. The reward at distance 100 then shows no box,
        // while the one at 150 does.
        Saved("characterKey3", 2);
        Start();
        Type("wait 1");
        scene.disMachine.distance = 100;
        scene.googleManager.DistanceReward(100);
        Type("wait 0.1");
        Assert.False(scene.googleManager.rewardBox.activeSelf);
        scene.disMachine.distance = 150;
        scene.googleManager.DistanceReward(150);
        Type("wait 0.1");
        Assert.Contains("Canvas/RewardBox/Name \"Bunny\"", Screen());
    }

    [Fact]
    public void CoinAchievementsFollowTheirThresholdsAndArePostedOnce()
    {
        Start();
        // 29 posts nothing. After 30 and 100 the keys must equal exactly coin00 and coin02 in that
        // order. Clearing the record and repeating 100 shows that a reached achievement is not
        // posted again.
        scene.googleManager.CoinAchievement(29);
        Assert.Empty(Social.achievements);
        scene.googleManager.CoinAchievement(30);
        scene.googleManager.CoinAchievement(100);
        Assert.Equal(new[] { GoogleManager.IDs.coin00, GoogleManager.IDs.coin02 }, Social.achievements.Keys);
        Social.achievements.Clear();
        scene.googleManager.CoinAchievement(100);
        Assert.Empty(Social.achievements);
    }

    [Fact]
    public void AHundredStageOneDeliveriesUnlockStageTwo()
    {
        Start();
        Type("wait 8");
        // With 99 of 100 deliveries, Stage 2 stays locked: clicking it only opens the popup and
        // the selected stage stays 1.
        scene.house.stageDeliverySum1 = 99;
        scene.menu.StageStatus();
        Assert.Contains("Stage2/Status2/OffBtn", Screen());
        Type("click Stage2");
        Assert.Contains("Canvas/PopupBtn/ShopIndex \"Stage 2 opens after 100 deliveries in stage 1.\"", Screen());
        Assert.Equal(1, scene.stageSelect.stage);
        Type("click Ok");
        scene.house.stageDeliverySum1 = 100;
        scene.menu.StageStatus();
        Type("wait 0.1");
        Assert.DoesNotContain("Stage2/Status2/OffBtn", Screen());
        Assert.Contains("Canvas/RewardBox/Name \"Stage 2\"", Screen());
        Assert.Contains("Canvas/RewardBox/Message \"A new stage is open!\"", Screen());
        Assert.Equal(2, scene.stageSelect.stage);
        Assert.Equal(2, PlayerPrefs.GetInt("StageStatus"));
        Assert.Equal(2, PlayerPrefs.GetInt("Stage"));
    }

    [Fact]
    public void TheShieldTakesFiveMeteorsForTheNinja()
    {
        // With hp 1, any hit that got past the shield would end up in player_hp. Each pass waits
        // for shieldHP to change before throwing the next meteor, and afterwards shieldHP is back
        // at 5.
        StartRun(hp: 1);
        scene.player.shield.SetActive(true);
        for (int i = 0; i < 5; i++)
        {
            Assert.True(scene.player.shield.activeSelf);
            int shieldHp = scene.player.shield.GetComponent<Shield>().shieldHP;
            Catch("Meteor", m => m.transform.position.x > 2, ahead: 2.5f);
            Assert.True(WaitFor(() => scene.player.shield.GetComponent<Shield>().shieldHP != shieldHp, 2));
        }
        Assert.False(scene.player.shield.activeSelf);
        Assert.Equal(1, scene.player.player_hp);
        Assert.Equal(5, scene.player.shield.GetComponent<Shield>().shieldHP);
    }
}
