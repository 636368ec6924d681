/*
 * Connects the game to Play Games services and drives the in-game reward popup. Awake activates
 * the Play Games platform behind Unity's Social API, then uploads the best values kept in
 * PlayerPrefs to three leaderboards once sign-in returns. The Send methods report scores, and the
 * Achievement methods unlock the highest tier a counter has reached and remember each unlock in
 * PlayerPrefs. The Reward methods pick a character, pet or stage by threshold, save it through
 * key, recolor shop buttons and start WaitSpine, which opens rewardBox. The fields rewardType,
 * rewardNum and rewardMission hold that choice until RewardBoxExit hides the shown item and
 * resumes the menu's mission chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.Advertisements;
using Spine.Unity;

public class GoogleManager : MonoBehaviour
{
    /// <summary>
    /// Achievement IDs sent to Social.ReportProgress. postAchievement also uses each string as its
    /// PlayerPrefs key. Changing an ID therefore retargets the achievement and also starts a fresh
    /// local unlock flag for it.
    /// </summary>
    public class IDs
    {
        public const string dead00 = "CgkIg4Htss4cEAIQDA";
        public const string dead01 = "CgkIg4Htss4cEAIQDQ";
        public const string dead02 = "CgkIg4Htss4cEAIQDg";
        public const string dead03 = "CgkIg4Htss4cEAIQDw";
        public const string dead04 = "CgkIg4Htss4cEAIQEA";
        public const string coin00 = "CgkIg4Htss4cEAIQCQ";
        public const string coin01 = "CgkIg4Htss4cEAIQCg";
        public const string coin02 = "CgkIg4Htss4cEAIQCw";
        public const string score00 = "CgkIg4Htss4cEAIQAA";
        public const string score01 = "CgkIg4Htss4cEAIQAQ";
        public const string score02 = "CgkIg4Htss4cEAIQAg";
        public const string score03 = "CgkIg4Htss4cEAIQAw";
        public const string score04 = "CgkIg4Htss4cEAIQBA";
        public const string score05 = "CgkIg4Htss4cEAIQBQ";
        public const string levelUp00 = "CgkIg4Htss4cEAIQEQ";
        public const string levelUp01 = "CgkIg4Htss4cEAIQEg";
        public const string levelUp02 = "CgkIg4Htss4cEAIQEw";
        public const string deliveryOk00 = "CgkIg4Htss4cEAIQFA";
        public const string deliveryOk01 = "CgkIg4Htss4cEAIQFQ";
        public const string deliveryOk02 = "CgkIg4Htss4cEAIQFg";
        public const string deliveryOk03 = "CgkIg4Htss4cEAIQFw";
        public const string deliveryOk04 = "CgkIg4Htss4cEAIQGA";
        public const string deliveryOk05 = "CgkIg4Htss4cEAIQGQ";
        public const string deliveryOk06 = "CgkIg4Htss4cEAIQGg";
        public const string deliveryFail00 = "CgkIg4Htss4cEAIQGw";
        public const string deliveryFail01 = "CgkIg4Htss4cEAIQHA";
        public const string deliveryFail02 = "CgkIg4Htss4cEAIQHQ";
        public const string deliveryFail03 = "CgkIg4Htss4cEAIQHg";
        public const string deliveryFail04 = "CgkIg4Htss4cEAIQHw";
        public const string characterBuy00 = "CgkIg4Htss4cEAIQIA";
        public const string characterBuy01 = "CgkIg4Htss4cEAIQIQ";
        public const string characterBuy02 = "CgkIg4Htss4cEAIQIg";
        public const string petBuy00 = "CgkIg4Htss4cEAIQIw";
        public const string petBuy01 = "CgkIg4Htss4cEAIQJA";
        public const string petBuy02 = "CgkIg4Htss4cEAIQJQ";
    }

    /// <summary>
    /// Values stored under each achievement's PlayerPrefs key. LOCK is 0, which is also what
    /// PlayerPrefs.GetInt returns for a key never written, so an achievement that was never
    /// reported reads as locked.
    /// </summary>
    public enum AchievementState
    {
        LOCK = 0,
        UNLOCK = 1,
    }

    public enum AchievementType
    {
        Score1000 = 1,
        Score1500 = 2,
        Score3000 = 3,
        Score5000 = 4,
    }

    /// <summary>
    /// Receives the mission-chain calls (MissionDistance, MissionScore, MissionPlayCount,
    /// MissionFailCount, MissionGetCoin). These are made when a mission reward is skipped and again
    /// from RewardBoxExit after a granted reward closes.
    /// </summary>
    public Menu menu;
    /// <summary>
    /// Submenu of Play Games buttons. GooglePlayBtn toggles it, and AchievementsSignIn,
    /// RederboadSignIn, MoreGames and GooglePlayBtnReset all hide it.
    /// </summary>
    public GameObject subGooglePlayBtnMain;

    /// <summary>
    /// Leaderboard IDs. Board 1 takes delivery bests, board 2 total-score bests and board 3
    /// distance bests, both in BestCheck and in SendBoard1 to SendBoard3.
    /// </summary>
    string m_strLeaderBoard1 = "CgkIg4Htss4cEAIQBg";
    string m_strLeaderBoard2 = "CgkIg4Htss4cEAIQCA";
    string m_strLeaderBoard3 = "CgkIg4Htss4cEAIQJg";
   
    /// <summary>
    /// Parent for each reward effect instance; WaitSpine also centres the effect on this object's
    /// position.
    /// </summary>
    public GameObject uiRoot;
    /// <summary>
    /// Prefab instantiated by WaitSpine for every reward shown and destroyed five seconds later.
    /// </summary>
    public GameObject rewardEffect;
    /// <summary>
    /// Spine backdrop of the popup. Its one-shot "idle_1" must finish before rewardBox appears, and
    /// "idle_2" plays while the popup closes.
    /// </summary>
    public SkeletonGraphic rewardBase;
    /// <summary>
    /// Popup holding a RewardImage component with the character, pet and stage lists, plus children
    /// named "Name" and "Message". Those children are looked up by name on every use, so renaming
    /// one makes Find return null and the following GetComponent call throw.
    /// </summary>
    public GameObject rewardBox;
    public Key key;
    /// <summary>
    /// Shop buttons. Their sprite is compared with selBtn to decide whether a mission reward is
    /// still to be granted, and their colors are changed after a grant.
    /// </summary>
    public ShopBtn shopbtn;
   
    /// <summary>
    /// Index, within the list chosen by rewardType, of the item currently shown in rewardBox.
    /// RewardBoxExit uses it to switch that same child off.
    /// </summary>
    private int rewardNum;
    /// <summary>
    /// A RewardType value cast to int. It is set together with rewardNum whenever a reward is
    /// shown.
    /// </summary>
    private int rewardType;
    /// <summary>
    /// Chooses the mission step RewardBoxExit runs next: 0 MissionDistance, 1 MissionScore, 2
    /// MissionPlayCount, 3 MissionFailCount, 4 MissionGetCoin. Any other value runs none.
    /// </summary>
    private int rewardMission;



    void Awake()
    {
        // Default client configuration with no extra options. PlayGamesPlatform must be
        // initialized and activated before any Social call below is routed to it.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Activate installs PlayGamesPlatform as the implementation behind Unity's Social class.
        // From here on, every Social.* call in this component goes to Play Games.
        PlayGamesPlatform.Activate();

        // When the user is already signed in, no sign-in is attempted and BestCheck is not run
        // from Awake.
        if (!Social.localUser.authenticated)
        {
            // BestCheck runs in the callback whatever the success flag says, so the stored bests
            // are submitted on each launch that had to sign in.
            Social.localUser.Authenticate((bool success) =>
            {
                this.BestCheck();
            });
        }
    }




    /// <summary>
    /// Hides the submenu, then opens the achievements screen, signing in first when needed. In the
    /// sign-in path the screen is requested even if sign-in failed, because the callback ignores
    /// success.
    /// </summary>
    public void AchievementsSignIn()
    {
        subGooglePlayBtnMain.SetActive(false);
        if (!Social.localUser.authenticated)
        {
            // authenticate user:
            Social.localUser.Authenticate((bool success) =>
            {
                Social.ShowAchievementsUI();
            });
        }
        else
        {
            Social.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// Same pattern for leaderboards. A fresh sign-in also runs BestCheck before opening the
    /// screen, so the stored bests are sent first. An already signed-in user goes straight to the
    /// screen without that upload.
    /// </summary>
    public void RederboadSignIn()
    {
        subGooglePlayBtnMain.SetActive(false);
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                this.BestCheck();
                Social.ShowLeaderboardUI();
            });
        }
        else
        {
            Social.ShowLeaderboardUI();
        }
    }

    /// <summary>
    /// Reports each locally stored best to its board. A missing PlayerPrefs key reads as 0, so a
    /// new install submits zeros. The callbacks discard the result, so a failed upload is simply
    /// sent again the next time this method runs.
    /// </summary>
    void BestCheck()
    {
        Social.ReportScore(PlayerPrefs.GetInt("SaveDelivery"), m_strLeaderBoard1,
            success =>
            {
            });

        Social.ReportScore(PlayerPrefs.GetInt("BestTotalScore"), m_strLeaderBoard2,
            success =>
            {
            });

        Social.ReportScore(PlayerPrefs.GetInt("BestDistance"), m_strLeaderBoard3,
            success =>
            {
            });
    }

    /// <summary>
    /// Reports the given value to board 1 as is; no comparison with earlier values is made here,
    /// and the empty callback drops the success flag.
    /// </summary>
    public void SendBoard1(int bestDeliveryValue)
    {
        Social.ReportScore(bestDeliveryValue, m_strLeaderBoard1,
            success =>
            {
            });
    }

    /// <summary>
    /// Board 2 counterpart of SendBoard1, for total score; the result is likewise discarded.
    /// </summary>
    public void SendBoard2(int bestScoreValue)
    {
        Social.ReportScore(bestScoreValue, m_strLeaderBoard2,
            success =>
            {
            });
    }

    /// <summary>
    /// Board 3 counterpart, for distance; the result is likewise discarded.
    /// </summary>
    public void SendBoard3(int bestDistanceValue)
    {
        Social.ReportScore(bestDistanceValue, m_strLeaderBoard3,
            success =>
            {
            });
    }



    /// <summary>
    /// Unlocks one achievement at full progress. It returns early once the PlayerPrefs flag for
    /// this ID reads UNLOCK, so repeated calls make no further request. The flag is written only
    /// inside the success callback, so a failed report leaves it at LOCK and the next call tries
    /// again.
    /// </summary>
    void postAchievement(string key)
    {
        if (PlayerPrefs.GetInt(key) == (int)AchievementState.UNLOCK)
            return;

        // 100.0 is full progress in the Social API, so the achievement unlocks outright rather
        // than advancing in steps.
        Social.ReportProgress(key, 100.0,
            success =>
            {
                if (success)
                {
                    PlayerPrefs.SetInt(key, (int)AchievementState.UNLOCK);
                }
            });
    }

    /// <summary>
    /// Tiers are checked from the top down, and only the highest tier reached is posted. For
    /// example 350 fails the 1000 test, passes the 300 test and posts dead03 alone. Values below 10
    /// post nothing.
    /// </summary>
    public void DeadAchievement(int deadValue)
    {
        if (deadValue >= 1000)
        {
            postAchievement(IDs.dead04);
        }
        else if (deadValue >= 300)
        {
            postAchievement(IDs.dead03);
        }
        else if (deadValue >= 100)
        {
            postAchievement(IDs.dead02);
        }
        else if (deadValue >= 30)
        {
            postAchievement(IDs.dead01);
        }
        else if (deadValue >= 10)
        {
            postAchievement(IDs.dead00);
        }
    }


    /// <summary>
    /// Same top-down scheme with tiers at 100, 50 and 30. For example 60 posts coin01, and anything
    /// under 30 posts nothing.
    /// </summary>
    public void CoinAchievement(int coinValue)
    {

        if (coinValue >= 100)
        {
            postAchievement(IDs.coin02);
        }
        else if (coinValue >= 50)
        {
            postAchievement(IDs.coin01);
        }
        else if (coinValue >= 30)
        {
            postAchievement(IDs.coin00);
        }

    }


    /// <summary>
    /// Six tiers from 3000 down to 100. For example 2500 passes the 2000 test and posts score04;
    /// under 100 posts nothing.
    /// </summary>
    public void ScoreAchievement(int scoreValue)
    {

        if (scoreValue >= 3000)
        {
            postAchievement(IDs.score05);
        }
        else if (scoreValue >= 2000)
        {
            postAchievement(IDs.score04);
        }
        else if (scoreValue >= 1000)
        {
            postAchievement(IDs.score03);
        }
        else if (scoreValue >= 500)
        {
            postAchievement(IDs.score02);
        }
        else if (scoreValue >= 300)
        {
            postAchievement(IDs.score01);
        }
        else if (scoreValue >= 100)
        {
            postAchievement(IDs.score00);
        }
    }

    /// <summary>
    /// Uses exact matches rather than thresholds, so only levels 10, 5 and 1 post anything. Level
    /// 6, for example, posts nothing.
    /// </summary>
    public void LevelUpAchievement(int levelUpValue)
    {
        if (levelUpValue == 10)
        {
            postAchievement(IDs.levelUp02);
        }
        else if (levelUpValue == 5)
        {
            postAchievement(IDs.levelUp01);
        }
        else if (levelUpValue == 1)
        {
            postAchievement(IDs.levelUp00);
        }

    }

    /// <summary>
    /// Seven tiers from 10000 down to 5. For example 750 lands in the 500 tier and posts
    /// deliveryOk03; under 5 posts nothing.
    /// </summary>
    public void DeliveryOkAchievement(int deliveryOkValue)
    {
        if (deliveryOkValue >= 10000)
        {
            postAchievement(IDs.deliveryOk06);
        }
        else if (deliveryOkValue >= 5000)
        {
            postAchievement(IDs.deliveryOk05);
        }
        else if (deliveryOkValue >= 1000)
        {
            postAchievement(IDs.deliveryOk04);
        }
        else if (deliveryOkValue >= 500)
        {
            postAchievement(IDs.deliveryOk03);
        }
        else if (deliveryOkValue >= 100)
        {
            postAchievement(IDs.deliveryOk02);
        }
        else if (deliveryOkValue >= 30)
        {
            postAchievement(IDs.deliveryOk01);
        }
        else if (deliveryOkValue >= 5)
        {
            postAchievement(IDs.deliveryOk00);
        }

    }

    /// <summary>
    /// Five tiers from 500 down to 5. For example 40 passes the 30 test and posts deliveryFail02.
    /// </summary>
    public void DeliveryFailAchievement(int deliveryFailValue)
    {
        if (deliveryFailValue >= 500)
        {
            postAchievement(IDs.deliveryFail04);
        }
        else if (deliveryFailValue >= 100)
        {
            postAchievement(IDs.deliveryFail03);
        }
        else if (deliveryFailValue >= 30)
        {
            postAchievement(IDs.deliveryFail02);
        }
        else if (deliveryFailValue >= 10)
        {
            postAchievement(IDs.deliveryFail01);
        }
        else if (deliveryFailValue >= 5)
        {
            postAchievement(IDs.deliveryFail00);
        }

    }
    /// <summary>
    /// Exact counts only: 5, 3 and 1 map to characterBuy02, characterBuy01 and characterBuy00. Any
    /// other count posts nothing.
    /// </summary>
    public void CharacterBuyAchievement(int characterBuyValue)
    {
        if (characterBuyValue == 5)
        {
            postAchievement(IDs.characterBuy02);
        }
        else if (characterBuyValue == 3)
        {
            postAchievement(IDs.characterBuy01);
        }
        else if (characterBuyValue == 1)
        {
            postAchievement(IDs.characterBuy00);
        }
    }
    /// <summary>
    /// Exact counts only: 3, 2 and 1 map to petBuy02, petBuy01 and petBuy00.
    /// </summary>
    public void PetBuyAchievement(int petBuyValue)
    {
        if (petBuyValue == 3)
        {
            postAchievement(IDs.petBuy02);
        }
        else if (petBuyValue == 2)
        {
            postAchievement(IDs.petBuy01);
        }
        else if (petBuyValue == 1)
        {
            postAchievement(IDs.petBuy00);
        }
    }



    /////////////////미션 리워드////////////////////////////////////////
    public void DeliveryOkReward(int deliveryOkValue)
    {
        // First step of the mission-reward chain; rewardMission 0 makes RewardBoxExit continue
        // with menu.MissionDistance. Only the highest tier reached is examined. Its item is
        // granted when that shop button's sprite differs from shopbtn.selBtn; otherwise, or below
        // 3, MissionDistance is called at once. Lower tiers are not looked at once a higher one
        // matched.
        rewardMission = 0;
        if (deliveryOkValue >= 53)
        {
            // One reward spans four indexes that must change together. Shop button 13 and save id
            // 13 match, while the popup list index is 9 and rewardNum repeats that 9.
            if (shopbtn.chaBtn[13].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[9].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha13_Name");
                // StartCoroutine runs WaitSpine up to its first yield right here. The sound, gift
                // message, effect and backdrop therefore start now, while rewardBox appears only
                // when the idle_1 animation completes.
                StartCoroutine(WaitSpine());
                // Recorded so RewardBoxExit later switches rewardCharacterList[9] off again.
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 9;
                // Marks character 13 as bought and selects it for play through key.
                // LoadCharacterData is then called so key reloads its character data after both
                // writes.
                this.key.SaveCharacter(13, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(13);
                this.key.LoadCharacterData();
                // Recolors btnTemp2 grey (about 0.61 on each channel) and turns the newly granted
                // character's button yellow.
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[13].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                // Nothing granted, so the chain moves on directly. This is the same call
                // RewardBoxExit would make after a granted reward.
                this.menu.MissionDistance();
            }

        }
        else if (deliveryOkValue >= 33)
        {
            if (shopbtn.chaBtn[9].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[6].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha09_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 6;
                this.key.SaveCharacter(9, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(9);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[9].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionDistance();
            }

        }
        else if (deliveryOkValue >= 25)
        {
            // Pet tiers use the pet counterparts throughout: petBtn[5] with rewardPetList[4] and
            // rewardNum 4, then SavePet, SavePlayPet and LoadPetData with id 5, and petbtnTemp2
            // for the grey tint.
            if (shopbtn.petBtn[5].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[4].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet05_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 4;
                this.key.SavePet(5, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(5);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[5].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionDistance();
            }
        }
        else if (deliveryOkValue >= 15)
        {
            // For example a value of 20 fails the 53, 33 and 25 tests and lands here. It offers
            // character 4, shown as rewardCharacterList[3].
            if (shopbtn.chaBtn[4].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[3].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha04_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 3;
                this.key.SaveCharacter(4, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(4);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[4].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionDistance();
            }

        }
        else if (deliveryOkValue >= 3)
        {
            // Lowest tier, at 3 deliveries. It offers character 1, shown as
            // rewardCharacterList[0].
            if (shopbtn.chaBtn[1].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[0].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha01_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 0;
                this.key.SaveCharacter(1, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(1);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[1].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionDistance();
            }

        }
        else
        {
            // Below 3 nothing is offered and the chain proceeds.
            this.menu.MissionDistance();
        }
    }


    public void DistanceReward(int distanceValue)
    {
        // Second chain step, built the same way as DeliveryOkReward. Its thresholds are 400, 250,
        // 200, 150 and 100, alternating characters and pets. rewardMission 1 and every fallback
        // lead to menu.MissionScore.
        rewardMission = 1;
        if (distanceValue >= 400)
        {
            if (shopbtn.chaBtn[11].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[8].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha11_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 8;
                this.key.SaveCharacter(11, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(11);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[11].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionScore();
            }

        }
        else if (distanceValue >= 250)
        {
            // Pet tier: petBtn[9] maps to rewardPetList[8] and rewardNum 8, with save id 9.
            if (shopbtn.petBtn[9].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[8].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet09_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 8;
                this.key.SavePet(9, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(9);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[9].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionScore();
            }
        }
        else if (distanceValue >= 200)
        {
            if (shopbtn.chaBtn[7].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[5].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha07_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 5;
                this.key.SaveCharacter(7, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(7);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[7].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionScore();
            }

        }
        else if (distanceValue >= 150)
        {
            // For example a distance of 180 fails the 400, 250 and 200 tests and offers pet 4,
            // shown as rewardPetList[3].
            if (shopbtn.petBtn[4].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[3].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet04_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 3;
                this.key.SavePet(4, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(4);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[4].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionScore();
            }
        }
        else if (distanceValue >= 100)
        {
            if (shopbtn.chaBtn[3].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[2].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha03_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 2;
                this.key.SaveCharacter(3, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(3);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[3].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionScore();
            }

        }
        else
        {
            // Under 100 nothing is offered.
            this.menu.MissionScore();
        }

    }

    public void ScoreReward(int scoreValue)
    {
        // Third chain step, with thresholds 2500, 1500, 900 and 600. rewardMission 2 and each
        // fallback continue with menu.MissionPlayCount. For example 1000 passes only the 900 test
        // and offers character 6, list index 4.
        rewardMission = 2;
        if (scoreValue >= 2500)
        {
            if (shopbtn.chaBtn[14].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[10].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha14_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 10;
                this.key.SaveCharacter(14, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(14);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[14].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionPlayCount();
            }

        }
        else if (scoreValue >= 1500)
        {
            // Pet tier: petBtn[8] maps to rewardPetList[7] and rewardNum 7, with save id 8.
            if (shopbtn.petBtn[8].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[7].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet08_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 7;
                this.key.SavePet(8, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(8);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[8].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionPlayCount();
            }
        }
        else if (scoreValue >= 900)
        {
            if (shopbtn.chaBtn[6].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[4].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha06_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 4;
                this.key.SaveCharacter(6, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(6);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[6].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionPlayCount();
            }

        }
        else if (scoreValue >= 600)
        {
            if (shopbtn.chaBtn[2].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[1].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha02_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 1;
                this.key.SaveCharacter(2, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(2);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[2].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionPlayCount();
            }

        }
        else
        {
            // Under 600 nothing is offered.
            this.menu.MissionPlayCount();
        }
    }

    public void GamePlayReward(int gameplayValue)
    {
        // Fourth chain step, over play counts, with tiers 1000, 400, 300, 200, 100 and 1.
        // rewardMission 3 and each fallback continue with menu.MissionFailCount.
        rewardMission = 3;
        if (gameplayValue >= 1000)
        {
            if (shopbtn.chaBtn[19].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[15].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha19_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 15;
                this.key.SaveCharacter(19, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(19);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[19].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionFailCount();
            }

        }
        else if (gameplayValue >= 400)
        {
            if (shopbtn.chaBtn[16].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[12].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha16_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 12;
                this.key.SaveCharacter(16, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(16);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[16].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionFailCount(); ;
            }

        }
        else if (gameplayValue >= 300)
        {
            // Pet tier: petBtn[10] maps to rewardPetList[9] and rewardNum 9, with save id 10.
            if (shopbtn.petBtn[10].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[9].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet10_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 9;
                this.key.SavePet(10, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(10);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[10].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionFailCount();
            }
        }
        else if (gameplayValue >= 200)
        {
            if (shopbtn.chaBtn[10].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[7].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha10_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 7;
                this.key.SaveCharacter(10, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(10);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[10].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionFailCount();
            }
        }
        else if (gameplayValue >= 100)
        {
            if (shopbtn.petBtn[7].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[6].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet07_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 6;
                this.key.SavePet(7, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(7);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[7].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionFailCount();
            }
        }
        else if (gameplayValue >= 1)
        {
            // A single play qualifies. petBtn[1] maps to rewardPetList[0] and rewardNum 0, with
            // save id 1.
            if (shopbtn.petBtn[1].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[0].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet01_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 0;
                this.key.SavePet(1, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(1);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[1].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionFailCount();
            }

        }
        else
        {
            // A count of zero or below offers nothing.
            this.menu.MissionFailCount();
        }
    }

    public void DeliveryFailReward(int deliveryfailValue)
    {
        // Fifth chain step, with tiers 1000, 400 and 100. rewardMission 4 and each fallback
        // continue with menu.MissionGetCoin.
        rewardMission = 4;
        if (deliveryfailValue >= 1000)
        {
            if (shopbtn.chaBtn[18].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[14].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha18_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 14;
                this.key.SaveCharacter(18, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(18);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[18].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionGetCoin();
            }

        }
        else if (deliveryfailValue >= 400)
        {
            if (shopbtn.chaBtn[15].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[11].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha15_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 11;
                this.key.SaveCharacter(15, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(15);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[15].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionGetCoin();
            }

        }
        else if (deliveryfailValue >= 100)
        {
            // Pet tier: petBtn[6] maps to rewardPetList[5] and rewardNum 5, with save id 6.
            if (shopbtn.petBtn[6].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[5].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet06_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 5;
                this.key.SavePet(6, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(6);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[6].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
            else
            {
                this.menu.MissionGetCoin();
            }
        }
        else
        {
            this.menu.MissionGetCoin();
        }

    }

    public void GetCoinReward(int getCoinValue)
    {
        // Final chain step, with a single pet tier at 100. The value 5 matches none of
        // RewardBoxExit's branches, so closing this popup starts no further mission step. Nothing
        // else is called when the pet is already marked or the value is under 100.
        rewardMission = 5;
        if (getCoinValue >= 100)
        {
            // petBtn[3] maps to rewardPetList[2] and rewardNum 2, with save id 3.
            if (shopbtn.petBtn[3].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[2].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet03_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 2;
                this.key.SavePet(3, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(3);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[3].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
        }
    }

    /// <summary>
    /// Two tiers, 15 and 2: a character at the top and a pet below. Nothing is called when no
    /// reward is offered.
    /// </summary>
    public void LevelUpReward(int levelUpValue)
    {
        if (levelUpValue >= 15)
        {
            // chaBtn[17] maps to rewardCharacterList[13] and rewardNum 13, with save id 17.
            if (shopbtn.chaBtn[17].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardCharacterList[13].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Cha17_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Character;
                this.rewardNum = 13;
                this.key.SaveCharacter(17, (int)DB.IsBuyType.Buy);
                this.key.SavePlayCharacter(17);
                this.key.LoadCharacterData();
                shopbtn.btnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.chaBtn[17].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }

        }
        else if (levelUpValue >= 2)
        {
            // petBtn[2] maps to rewardPetList[1] and rewardNum 1, with save id 2.
            if (shopbtn.petBtn[2].GetComponent<Image>().sprite != shopbtn.selBtn)
            {
                rewardBox.GetComponent<RewardImage>().rewardPetList[1].gameObject.SetActive(true);
                rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("Pet02_Name");
                StartCoroutine(WaitSpine());
                this.rewardType = (int)RewardType.Pet;
                this.rewardNum = 1;
                this.key.SavePet(2, (int)DB.IsBuyType.Buy);
                this.key.SavePlayPet(2);
                this.key.LoadPetData();
                shopbtn.petbtnTemp2.GetComponent<Image>().color = new Color(0.60784316f, 0.60784316f, 0.60784316f, 1.0f);
                shopbtn.petBtn[2].GetComponent<Image>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);
            }
        }

    }

    /// <summary>
    /// Opening sequence shared by every reward popup. It plays the reward sound, writes the gift
    /// message and spawns a one-shot effect. It then reveals rewardBase and waits for its idle_1
    /// animation before showing rewardBox.
    /// </summary>
    IEnumerator WaitSpine()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.RewardGet);
        // Runs before the first yield, that is, inside the caller's StartCoroutine call. A caller
        // that writes "Message" afterwards, as NewStage does, replaces this text.
        rewardBox.transform.Find("Message").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("rewaedBoxMessageGift");
        GameObject rewardEfc = Instantiate(rewardEffect);
        rewardEfc.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "reward", false);
        // Parenting under uiRoot places the effect in the UI hierarchy, and the next line centres
        // it on uiRoot.
        rewardEfc.transform.SetParent(uiRoot.transform);
        rewardEfc.transform.position = uiRoot.transform.position;
        rewardEfc.transform.localScale = new Vector3(1, 1, 0);

        // Destroy with a 5-second delay removes the effect on its own, so no reference is kept.
        Destroy(rewardEfc, 5);

        rewardBase.gameObject.SetActive(true);
        Spine.TrackEntry track = rewardBase.AnimationState.SetAnimation(0, "idle_1", false);
        // Suspends until the idle_1 track on rewardBase completes. Only then does the popup with
        // the item become visible.
        yield return new WaitForSpineAnimationComplete(track);
        rewardBox.SetActive(true);
        yield break;
    }

    /// <summary>
    /// Close handler for the reward popup. It plays the confirm sound and starts the closing
    /// animation. It then switches off the item that was shown and resumes the mission chain.
    /// </summary>
    public void RewardBoxExit()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        // ExitSpine hides rewardBox before its first yield, so the box is already gone when this
        // call returns. The backdrop animation then finishes in the background.
        StartCoroutine(ExitSpine());

        // rewardType and rewardNum still describe the last popup opened. This switches off exactly
        // the child that was switched on, so the next popup does not show it as well.
        if (this.rewardType == (int)RewardType.Character)
        {
            rewardBox.GetComponent<RewardImage>().rewardCharacterList[this.rewardNum].gameObject.SetActive(false);
        }
        else if (this.rewardType == (int)RewardType.Pet)
        {
            rewardBox.GetComponent<RewardImage>().rewardPetList[this.rewardNum].gameObject.SetActive(false);
        }
        else if (this.rewardType == (int)RewardType.Stage)
        {
            rewardBox.GetComponent<RewardImage>().stageList[this.rewardNum].gameObject.SetActive(false);

        }

        // Resumes the chain at the step after the one that granted the reward. For example a
        // reward from DistanceReward (rewardMission 1) continues with MissionScore.
        if (rewardMission == 0)
        {
            this.menu.MissionDistance();
        }
        else if (rewardMission == 1)
        {
            this.menu.MissionScore();
        }
        else if (rewardMission == 2)
        {
            this.menu.MissionPlayCount();
        }
        else if (rewardMission == 3)
        {
            this.menu.MissionFailCount();
        }
        else if (rewardMission == 4)
        {
            this.menu.MissionGetCoin();
        }



    }

    IEnumerator ExitSpine() // 보상 창이 사라지는 연출
    {
        rewardBox.SetActive(false);
        // Plays idle_2 once and waits for it before hiding the backdrop.
        Spine.TrackEntry track = rewardBase.AnimationState.SetAnimation(0, "idle_2", false);
        yield return new WaitForSpineAnimationComplete(track);
        rewardBase.gameObject.SetActive(false);
        // Sets idle_1 back on track 0 after the backdrop is hidden. The skeleton is left on the
        // same animation the next WaitSpine starts.
        rewardBase.AnimationState.SetAnimation(0, "idle_1", false);

        yield break;
    }

    /// <summary>
    /// Announces stage 0 or stage 1; any other value does nothing. It only shows the popup and
    /// records rewardType and rewardNum for RewardBoxExit. Nothing is saved and rewardMission is
    /// left unchanged.
    /// </summary>
    public void NewStage(int stageValue)
    {
        if (stageValue == 0)
        {
            rewardBox.GetComponent<RewardImage>().stageList[0].gameObject.SetActive(true);
            rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("stageName1");
            StartCoroutine(WaitSpine());
            // Must come after StartCoroutine(WaitSpine()), which writes the gift message
            // synchronously. Placed before that call, this stage message would be overwritten.
            rewardBox.transform.Find("Message").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("rewaedBoxMessageStage");
            this.rewardType = (int)RewardType.Stage;
            this.rewardNum = 0;
        }
        else if (stageValue == 1)
        {
            rewardBox.GetComponent<RewardImage>().stageList[1].gameObject.SetActive(true);
            rewardBox.transform.Find("Name").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("stageName2");
            StartCoroutine(WaitSpine());
            rewardBox.transform.Find("Message").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("rewaedBoxMessageStage");
            this.rewardType = (int)RewardType.Stage;
            this.rewardNum = 1;
        }

    }

    /// <summary>
    /// Toggles the submenu based on its own active state.
    /// </summary>
    public void GooglePlayBtn()
    {
        if (!subGooglePlayBtnMain.activeSelf)
        {
            subGooglePlayBtnMain.SetActive(true);
        }
        else
        {
            subGooglePlayBtnMain.SetActive(false);
        }
    }
    /// <summary>
    /// Closes the submenu whatever its state.
    /// </summary>
    public void GooglePlayBtnReset()
    {
        subGooglePlayBtnMain.SetActive(false);
    }

    /// <summary>
    /// Hides the submenu and hands a store page address to Application.OpenURL, which opens it
    /// outside the game.
    /// </summary>
    public void MoreGames()
    {
        subGooglePlayBtnMain.SetActive(false);
        Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
    }
}
