/*
 * Runs the game's screen flow: the title and main menu, the in-game HUD, the result panel, the
 * shop screens, the continue panel and pause. Each screen change is a method that turns whole
 * groups of UI objects on or off and sets btnCode, which records the current screen so that
 * ReturnBtn and the Android back key in Update can choose the right way back. A run starts with
 * InGameMenu, which can offer a paid auto-delivery boost behind a three-second countdown. A run
 * ends through ContinuePlay, ContinueBack or GameOverMenu, which scores it, saves bests and stage
 * progress to PlayerPrefs and resets the playfield through ResetInGame. Interstitial ads are shown
 * by chance, and only once a 60-second timer has run.
 */
using System.Collections;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public GameObject supportBase;
    public SkeletonAnimation supportItem;

    public TextChange textChange;

    public StageSelect stageSelect;
    public GoogleManager googleManager;

    public Key key;
    public ShopBtn shopbtn;

    /// <summary>
    /// Current screen, read by ReturnBtn and Update. 0 is the main menu, 1 the result panel, 2 a
    /// shop or banner opened from outside the main menu, 3 a run in play, and 4 the pause or the
    /// auto-delivery offer at run start. Update also handles -1 and 6.
    /// </summary>
    public int btnCode;
    public Ads ads;
    public Timer timer;

    public GameObject[] playCountNum;
    public GameObject[] levelUpCountNum;
    public GameObject[] deliveryFailCountNum;

    public GameObject[] AutoDelivery;
    public GameObject ContinuePanel;
    public GameObject bestNumPrefab;

    public DistanceMachine DisMachine;
    public House house;

    /// <summary>
    /// Highest unlocked stage, from 1 to 3. StageStatus raises it one step at a time and saves it
    /// under "StageStatus".
    /// </summary>
    public int stageStatus = 1;

    public GameObject pictoBanner;
    public GameObject buttonMain;

    public GameObject ObjectGenerator;
    public GameObject StageSelect;
    public GameObject CharacterBtn;
    public GameObject PetBtn;
    public GameObject WorkBtn;
    public GameObject CashBtn;
    public GameObject RankingBtn;
    public GameObject MissionBtn;
    public GameObject RatingBtn;
    public GameObject OptionBtn;

    public GameObject PlayBtn;

    public GameObject DistanceText;
    public GameObject BestDistanceText;
    public GameObject DeliveryText;
    public GameObject BestDeliveryText;
    public GameObject CoinText;
    public Text Brnum;
    public GameObject Bonus;

    public GameObject PauseBtn;
    public GameObject Pause;

    public GameObject PopupBtn;

    public GameObject ResultPanel;
    public GameObject ResultList;
    public GameObject Result2;

    public GameObject CharacterShop;
    public GameObject PetShop;
    public GameObject CashShop;
    public GameObject WorkShop;
    public GameObject Coin;

    public GameObject backBtn;
    public GameObject GameLogo;
    public GameObject CompanyLogo;
    public GameObject GameBack;
    public GameObject StartBtn;
    public GameObject Arrow;

    public GameObject RewardPrefab;
    public GameObject Sound;
    public Sprite sndOffSpr;
    public Sprite sndOnSpr;
    public Player player;
    public bool soundStatus;

    /// <summary>
    /// True while the auto-delivery offer is on screen, so that the back key in case 4 cancels the
    /// offer instead of pausing.
    /// </summary>
    private bool autoBox;

    /// <summary>
    /// adsTime opens the ad gate once AdsTimeStart's 60-second wait has passed. adsOut, once set by
    /// AdsOut, blocks interstitials for the rest of this object's life.
    /// </summary>
    public bool adsTime;
    public bool adsOut;

    private int loadDelivery;
    /// <summary>
    /// continueCount limits continues to two per run. continueCoin is the price of the next
    /// continue: 50 at first, then 100. ResetInGame resets both.
    /// </summary>
    private int continueCount;
    private int continueCoin = 50;

    public GameObject uiRoot;
    private GameObject rewardEffect;

    private RectTransform rt_ResultPanel;
    /// <summary>
    /// Progress labels for stages 1 to 3. StageStatus uses indexes 0 to 2, so the array needs at
    /// least three entries.
    /// </summary>
    public Text[] stageStatusText;

#pragma warning disable 649
    /// <summary>
    /// Sets up the auto-delivery offer from the saved best delivery count. At 40 or more, boxes 1
    /// and 2 are uncovered with 150 coins for 15 deliveries and 300 coins for 35. At 20 or more,
    /// only box 1 is uncovered. Below 10, the offer is cancelled at once.
    /// </summary>
    public void AutoDeliveryON()
    {
        int saveDelivery = PlayerPrefs.GetInt("SaveDelivery");
        AutoDelivery[2].transform.Find("Name").GetComponent<Text>().text =
        LanguageMng.Instance.GetLanguangString("autoDeliveryIndex3");
        AutoDelivery[1].transform.Find("Name").GetComponent<Text>().text =
                LanguageMng.Instance.GetLanguangString("autoDeliveryIndex2");
        AutoDelivery[0].transform.Find("Name").GetComponent<Text>().text =
                LanguageMng.Instance.GetLanguangString("autoDeliveryIndex");

        // Boxes 1 and 2 start with their locked-name keys and are given the normal
        // "autoDeliveryIndex" key only when uncovered. Box 0 always keeps "autoDeliveryIndex".
        if (saveDelivery >= 40)
        {
            AutoDelivery[1].transform.Find("BaseBoxCover").gameObject.SetActive(false);
            AutoDelivery[2].transform.Find("BaseBoxCover").gameObject.SetActive(false);

            AutoDelivery[1].transform.Find("Price").GetComponent<Text>().text = "150";
            AutoDelivery[1].transform.Find("DeliveryCount").GetComponent<Text>().text = "15";
            AutoDelivery[1].transform.Find("Name").GetComponent<Text>().text =
                LanguageMng.Instance.GetLanguangString("autoDeliveryIndex");

            AutoDelivery[2].transform.Find("Price").GetComponent<Text>().text = "300";
            AutoDelivery[2].transform.Find("DeliveryCount").GetComponent<Text>().text = "35";
            AutoDelivery[2].transform.Find("Name").GetComponent<Text>().text =
                LanguageMng.Instance.GetLanguangString("autoDeliveryIndex");
        }
        else if (saveDelivery >= 20)
        {
            AutoDelivery[1].transform.Find("BaseBoxCover").gameObject.SetActive(false);

            AutoDelivery[1].transform.Find("Price").GetComponent<Text>().text = "150";
            AutoDelivery[1].transform.Find("DeliveryCount").GetComponent<Text>().text = "15";
            AutoDelivery[1].transform.Find("Name").GetComponent<Text>().text =
                LanguageMng.Instance.GetLanguangString("autoDeliveryIndex");

            AutoDelivery[2].transform.Find("Name").GetComponent<Text>().text =
                LanguageMng.Instance.GetLanguangString("autoDeliveryIndex3");
        }

        // Started by name so that StopCoroutine("AutoDeliverySelect") in this method, the purchase
        // handlers and Update can stop it. The string form of StopCoroutine only stops coroutines
        // that were started by name. The coroutine runs up to its first yield right here, so the
        // countdown label is already active and shows "3".
        StartCoroutine("AutoDeliverySelect");

        // Below 10 deliveries the label the coroutine just turned on is made fully transparent
        // rather than deactivated. AutoDeliveryDefault later restores its alpha. The game goes
        // straight to the playing state (btnCode 3) without setting autoBox.
        if (saveDelivery < 10)
        {
            transform.Find("AutoDelivery").GetComponent<Text>().color = new Color(255, 255, 255, 0);

            AutoDelivery[0].SetActive(false);
            AutoDelivery[1].SetActive(false);
            AutoDelivery[2].SetActive(false);

            btnCode = 3;
            StopCoroutine("AutoDeliverySelect");
        }
        else
        {
            autoBox = true;
            Arrow.SetActive(false);
        }
    }

    /// <summary>
    /// Runs a three-second countdown for the auto-delivery offer and then withdraws it.
    /// WaitForSeconds uses scaled time, so the countdown stops while Time.timeScale is 0.
    /// </summary>
    IEnumerator AutoDeliverySelect()
    {
        transform.Find("AutoDelivery").gameObject.SetActive(true);

        // Random.Range with ints gives 0 to 9, so values 7, 8 and 9 give a 3 in 10 chance that the
        // cheapest box offers a video ad instead of a coin price.
        int randomAds = Random.Range(0, 10);
        if (randomAds > 6)
        {
            AutoDelivery[0].transform.Find("CoinBar").gameObject.SetActive(false);
            AutoDelivery[0].transform.Find("Price").gameObject.SetActive(false);
            AutoDelivery[0].transform.Find("AdsButton").gameObject.SetActive(true);
        }

        transform.Find("AutoDelivery").GetComponent<Text>().text = "3";

        yield return new WaitForSeconds(1.0f);

        transform.Find("AutoDelivery").GetComponent<Text>().text = "2";

        yield return new WaitForSeconds(1.0f);

        transform.Find("AutoDelivery").GetComponent<Text>().text = "1";

        yield return new WaitForSeconds(1.0f);

        // The offer timed out with nothing bought. The panel is restored to its default layout and
        // the run moves to the playing state.
        AutoDeliveryDefault();
        btnCode = 3;
    }

    /// <summary>
    /// Puts the auto-delivery panel back to its resting state: label opaque but hidden, box 0
    /// showing its coin price instead of the ad button, and all three boxes active for next time.
    /// It also clears autoBox so the back key pauses again.
    /// </summary>
    public void AutoDeliveryDefault()
    {
        autoBox = false;

        transform.Find("AutoDelivery").GetComponent<Text>().color = new Color(255, 255, 255, 1);
        transform.Find("AutoDelivery").gameObject.SetActive(false);

        AutoDelivery[0].transform.Find("CoinBar").gameObject.SetActive(true);
        AutoDelivery[0].transform.Find("Price").gameObject.SetActive(true);
        AutoDelivery[0].transform.Find("AdsButton").gameObject.SetActive(false);

        AutoDelivery[0].SetActive(true);
        AutoDelivery[1].SetActive(true);
        AutoDelivery[2].SetActive(true);
    }

    /// <summary>
    /// Reuses the countdown label to show the lack-of-coins message and hides the three boxes while
    /// the message fades.
    /// </summary>
    void CoinMinus()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        transform.Find("AutoDelivery").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageLackCoin");

        AutoDelivery[0].SetActive(false);
        AutoDelivery[1].SetActive(false);
        AutoDelivery[2].SetActive(false);

        StartCoroutine(CoinMinusMsg());
    }

    /// <summary>
    /// Holds the message for one second, then fades it by 0.03 alpha per frame. Alpha runs 1.0,
    /// 0.97, … down to 0.01, which is 34 frames. Then it restores the panel and enters the playing
    /// state.
    /// </summary>
    IEnumerator CoinMinusMsg()
    {
        yield return new WaitForSeconds(1.0f);

        for (float i = 1.0f; i >= 0; i -= 0.03f)
        {
            transform.Find("AutoDelivery").GetComponent<Text>().color = new Color(255, 255, 255, i);
            yield return 0;
        }
        AutoDeliveryDefault();
        btnCode = 3;
    }

    /// <summary>
    /// Cheapest offer: 50 coins for 7 deliveries. The countdown is stopped first so it cannot reset
    /// the panel while the purchase or the lack-of-coins message is handled. A balance of exactly
    /// 50 is enough.
    /// </summary>
    public void AutoDeliveryStart1()
    {
        StopCoroutine("AutoDeliverySelect");
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        if (player.coin >= 50)
        {
            player.CoinAdd(-50);
            house.AutoDeliveryStatus(7);
        }
        else
        {
            CoinMinus();
        }
    }
    /// <summary>
    /// Middle offer: 150 coins for 15 deliveries, the figures AutoDeliveryON writes into box 1.
    /// </summary>
    public void AutoDeliveryStart2()
    {
        StopCoroutine("AutoDeliverySelect");
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        if (player.coin >= 150)
        {
            player.CoinAdd(-150);
            house.AutoDeliveryStatus(15);
        }
        else
        {
            CoinMinus();
        }
    }
    /// <summary>
    /// Top offer: 300 coins for 35 deliveries, the figures AutoDeliveryON writes into box 2.
    /// </summary>
    public void AutoDeliveryStart3()
    {
        StopCoroutine("AutoDeliverySelect");
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        if (player.coin >= 300)
        {
            player.CoinAdd(-300);
            house.AutoDeliveryStatus(35);
        }
        else
        {
            CoinMinus();
        }
    }
    /// <summary>
    /// Video-ad route for the cheapest box. Time is frozen before ad 2 is requested, so the game
    /// stays paused until something sets timeScale again.
    /// </summary>
    public void AutoDeliveryMovie()
    {
        StopCoroutine("AutoDeliverySelect");
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        Time.timeScale = 0;
        ads.ShowUnityAds(2);
    }
    /// <summary>
    /// Starts a run: loads the stage through key, clears the score, bonus, delivery and distance
    /// counters, swaps the menu buttons for the HUD, and places the stage's helper. btnCode is set
    /// to 4 before AutoDeliveryON, so the back key cancels the offer. AutoDeliveryON may then
    /// change it to 3 when the offer is skipped.
    /// </summary>
    public void InGameMenu()
    {
        key.LoadStage();
        btnCode = 4;
        stageSelect.fadeEfc.gameObject.SetActive(false);
        StageSelect.SetActive(false);

        player.score = 0; player.scoreText.text = player.score.ToString();
        // Resets the per-run coin achievement and the bonus state. bonusNum restarts at 5.
        player.achievement_Coin = 0; player.bonusNum = 5; player.bonusEvent = 0;

        house.deliveryOk = 0;
        DeliveryText.GetComponent<Text>().text = house.deliveryOk.ToString();

        player.PlayerResurrection();

        DisMachine.distance = 0; DisMachine.orderMeter = 0;
        DistanceText.GetComponent<Text>().text = DisMachine.distance.ToString() + "M";

        googleManager.GooglePlayBtnReset();

        buttonMain.SetActive(false);

        CharacterBtn.SetActive(false);
        PetBtn.SetActive(false);
        WorkBtn.SetActive(false);
        CashBtn.SetActive(false);
        RatingBtn.SetActive(false);
        OptionBtn.SetActive(false);
        MissionBtn.SetActive(false);
        RankingBtn.SetActive(false);

        BestDistanceText.SetActive(true);
        BestDeliveryText.SetActive(true);
        CoinText.GetComponent<Text>().text = PlayerPrefs.GetString("Coin", "0");
        CoinText.SetActive(true);
        Bonus.SetActive(true);
        DistanceText.SetActive(true);
        DeliveryText.SetActive(true);

        // The arrow hint shows for four scaled seconds. AutoDeliveryON hides it at once when the
        // offer is shown.
        Arrow.SetActive(true);
        StartCoroutine(ArrowOut());
        ObjectGenerator.SetActive(true);

        player.ScoreTextStart();
        // Stage 1 has no helper. Stages 2 and 3 show the support base with animation "idle9" or
        // "idle10". Each stage parks the helper at x = -12. Other stage values leave the helper as
        // it was.
        if (stageSelect.stage == 1)
        {
            supportBase.SetActive(false);
            supportItem.gameObject.transform.position = new Vector3(-12, 0, 0);
        }
        else if (stageSelect.stage == 2)
        {
            supportBase.SetActive(true);
            supportItem.AnimationName = "idle9";
            supportItem.gameObject.transform.position = new Vector3(-12, 0, 0);
        }
        else if (stageSelect.stage == 3)
        {
            supportBase.SetActive(true);
            supportItem.AnimationName = "idle10";
            supportItem.gameObject.transform.position = new Vector3(-12, 0, 0);
        }
        AutoDeliveryON();
    }

    IEnumerator ArrowOut()
    {
        yield return new WaitForSeconds(4.0f);
        Arrow.SetActive(false);
    }

    /// <summary>
    /// Returns to the main menu from any state: clears the pause, restores time to 1, resets the
    /// playfield through ResetInGame, revives the player, and shows the stage select, logo and
    /// start button. btnCode becomes 0.
    /// </summary>
    public void GameMain()
    {
        btnCode = 0;
        player.control = false;
        Pause.SetActive(false);
        Time.timeScale = 1;

        ResetInGame();
        player.PlayerResurrection();

        PetBtn.SetActive(true);
        // Lays the four shop buttons in a row 80 units apart, at x = -117, -37, 43 and 123, on y =
        // -286.
        RectTransform areaPet = PetBtn.GetComponent<RectTransform>();
        areaPet.localPosition = new Vector3(-117, -286, 0);

        CharacterBtn.SetActive(true);
        RectTransform areaCharacter = CharacterBtn.GetComponent<RectTransform>();
        areaCharacter.localPosition = new Vector3(-37, -286, 0);

        WorkBtn.SetActive(true);
        RectTransform areaWork = WorkBtn.GetComponent<RectTransform>();
        areaWork.localPosition = new Vector3(43, -286, 0);

        CashBtn.SetActive(true);
        RectTransform areaCash = CashBtn.GetComponent<RectTransform>();
        areaCash.localPosition = new Vector3(123, -286, 0);

        BestDistanceText.SetActive(true);
        BestDeliveryText.SetActive(true);
        googleManager.GooglePlayBtnReset();

        buttonMain.SetActive(true);
        StageSelect.SetActive(true);
        GameLogo.SetActive(true);

        // Plays the logo animation for the current language once, without looping. The clip name
        // is "title_" followed by textChange.langCode.
        GameLogo.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "title_" + textChange.langCode, false);

        StartBtn.SetActive(true);

        CharacterBtn.SetActive(false);
        PetBtn.SetActive(false);
        WorkBtn.SetActive(false);
        CashBtn.SetActive(false);

        RatingBtn.SetActive(false);
        OptionBtn.SetActive(false);
        MissionBtn.SetActive(false);
        RankingBtn.SetActive(false);
    }

    /// <summary>
    /// Clears everything a run leaves behind: it hands the start trigger back to StartGame, stops
    /// the house effects and the distance meter, closes all shops and HUD text, resets the continue
    /// price and count and the player's hp to 1, turns off live meteors, bonuses and items, and
    /// stops the generator. GameMain and GameOverMenu both call it.
    /// </summary>
    void ResetInGame()
    {
        // The StartGame component is enabled again with start set to false, so the title screen
        // can trigger the next run.
        GameLogo.GetComponentInParent<StartGame>().enabled = true;
        GameLogo.GetComponentInParent<StartGame>().start = false;
        house.HouseOut();

        DeliveryText.GetComponent<Text>().text = house.deliveryOk.ToString();

        house.menuFirst = 0;
        house.noticeNum2 = 0;
        house.effectUse = true;

        DisMachine.orderOn = false;
        house.autoDeliveryEfc.SetActive(false);
        house.magnet.SetActive(false); house.shield.SetActive(false); house.autoDeliveryEfc.SetActive(false);

        CharacterShop.SetActive(false);
        PetShop.SetActive(false);
        WorkShop.SetActive(false);
        CashShop.SetActive(false);
        pictoBanner.SetActive(false);
        Coin.SetActive(false);
        backBtn.SetActive(false);

        player.EffectOut();
        player.player_hp = 1; continueCount = 0; continueCoin = 50;
        ContinuePanel.transform.Find("CoinIcon_Shadow").GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("continuePlayCoin1");

        BestDistanceText.SetActive(false);
        BestDeliveryText.SetActive(false);
        CoinText.SetActive(false);
        Bonus.SetActive(false);
        Arrow.SetActive(false);
        DistanceText.SetActive(false);
        DeliveryText.SetActive(false);

        // The meter is moved back to its stored start position, disTemp, before it is deactivated,
        // so the next run starts from the same place.
        DisMachine.transform.position = DisMachine.disTemp;
        DisMachine.gameObject.SetActive(false);
        GameObject.Find("ObjPool").GetComponent<ObjPool>().OnBigStatus(1);
        GameObject.Find("ObjPool").GetComponent<ObjPool>().OnStarStatus(1);

        timer.Stop();

        // FindGameObjectsWithTag returns active objects only. Meteors are told to leave their mode
        // through offMode before they are deactivated.
        GameObject[] meteors = GameObject.FindGameObjectsWithTag("Meteor");
        foreach (GameObject meteor in meteors)
        {
            if (meteor.activeSelf == true)
            {
                meteor.GetComponent<Meteor>().offMode();
                meteor.SetActive(false);
            }
        }
        GameObject[] Bonuss = GameObject.FindGameObjectsWithTag("Bonus");
        foreach (GameObject Bonus in Bonuss)
        {
            if (Bonus.activeSelf == true)
            {
                // Bonus objects are set back to their "idle7" loop before OffMode runs, so they
                // come back looking idle.
                Bonus.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle7", true);
                Bonus.GetComponent<Item>().OffMode();
            }
        }
        GameObject[] Items = GameObject.FindGameObjectsWithTag("Items");
        foreach (GameObject Item in Items)
        {
            if (Item.activeSelf == true)
            {
                Item.GetComponent<Item>().OffMode();
            }
        }
        ObjectGenerator.SetActive(false);
        // The saved distance is reloaded last, after the meter has been reset.
        key.LoadDistance();
    }

    /// <summary>
    /// Called through Invoke one second after game over, with a 4 in 9 ad chance (see AdsCheck).
    /// </summary>
    void AdsDeley()
    {
        AdsCheck(5);
    }

    /// <summary>
    /// Writes the play count, level-up count and delivery-fail count into every label of their
    /// arrays, so all copies of each counter stay the same.
    /// </summary>
    public void PlayCount()
    {
        for (int i = 0; i < playCountNum.Length; i++)
        {
            playCountNum[i].GetComponent<Text>().text = player.achievement_DeadCount.ToString();
        }
        for (int i = 0; i < levelUpCountNum.Length; i++)
        {
            levelUpCountNum[i].GetComponent<Text>().text = shopbtn.achievement_LevelUpCount.ToString();
        }
        for (int i = 0; i < deliveryFailCountNum.Length; i++)
        {
            deliveryFailCountNum[i].GetComponent<Text>().text = house.achievement_DeliveryfailCount.ToString();
        }
    }
    /// <summary>
    /// Ends a run and shows the result panel. It lays out five buttons, fills in the result rows,
    /// handles a new delivery best, updates stage progress, sends achievements, rewards and
    /// leaderboard bests, and finally resets the playfield. All run values are read before
    /// ResetInGame runs near the end.
    /// </summary>
    public void GameOverMenu()
    {
        supportItem.gameObject.transform.position = new Vector3(-12, 0, 0);
        supportBase.SetActive(false);
        player.supportUsa.gameObject.SetActive(false);
        player.supportSpace.gameObject.SetActive(false);

        PetBtn.SetActive(true);
        RectTransform areaPet = PetBtn.GetComponent<RectTransform>();
        areaPet.localPosition = new Vector3(-179.7f, -286, 0);

        CharacterBtn.SetActive(true);
        RectTransform areaCharacter = CharacterBtn.GetComponent<RectTransform>();
        areaCharacter.localPosition = new Vector3(-100.4f, -286, 0);

        PlayBtn.SetActive(true);
        RectTransform areaPlay = PlayBtn.GetComponent<RectTransform>();
        areaPlay.localPosition = new Vector3(2.6f, -286, 0);

        WorkBtn.SetActive(true);
        RectTransform areaWork = WorkBtn.GetComponent<RectTransform>();
        areaWork.localPosition = new Vector3(106.1f, -286, 0);

        CashBtn.SetActive(true);
        RectTransform areaCash = CashBtn.GetComponent<RectTransform>();
        areaCash.localPosition = new Vector3(187, -286, 0);

        RatingBtn.SetActive(true);
        OptionBtn.SetActive(true);

        ResultList.transform.Find("DeliveryNum").GetComponent<Text>().text =
            house.deliveryOk.ToString() + " / " + house.deliveryBest.ToString() + " ◀" +
            LanguageMng.Instance.GetLanguangString("resultBest");
        ResultList.transform.Find("CoinNum").GetComponent<Text>().text = PlayerPrefs.GetString("Coin", "0");
        ResultList.transform.Find("DestoryNum").GetComponent<Text>().text = player.score.ToString();
        ResultList.transform.Find("DistanceNum").GetComponent<Text>().text = DisMachine.distance.ToString() + "m / " +
            DisMachine.disBest.ToString() + "m ◀" + LanguageMng.Instance.GetLanguangString("resultBest");

        // Total score is destroyed enemies plus metres plus 20 per delivery. For example, a score
        // of 30, a distance of 250 and 4 deliveries give 30 + 250 + 80 = 360.
        int totalScore = player.score + DisMachine.distance + (house.deliveryOk * 20);
        ResultList.transform.Find("TotalScoreNum").GetComponent<Text>().text = totalScore.ToString();

        ResultPanel.SetActive(true);

        Debug.Log(btnCode);

        loadDelivery = PlayerPrefs.GetInt("SaveDelivery");
        // A delivery record needs at least one delivery, a count at or above the saved best (equal
        // counts), and btnCode 3, which means the run ended during play rather than on a screen
        // revisit. For example, with a saved best of 12, a run with 12 deliveries shows the record
        // screen.
        if (house.deliveryOk >= loadDelivery && house.deliveryOk > 0 && btnCode == 3)
        {
            googleManager.SendBoard1(house.deliveryBest);

            // While the record screen shows, the navigation buttons are disabled. BestRecordBtn
            // enables them again.
            WorkBtn.GetComponent<Button>().enabled = false;
            PlayBtn.GetComponent<Button>().enabled = false;
            backBtn.GetComponent<Button>().enabled = false;
            CharacterBtn.GetComponent<Button>().enabled = false;
            PetBtn.GetComponent<Button>().enabled = false;
            CashBtn.GetComponent<Button>().enabled = false;
            RatingBtn.GetComponent<Button>().enabled = false;

            ResultPanel.transform.Find("Index").gameObject.SetActive(false);
            ResultList.transform.Find("DeliveryNum").gameObject.SetActive(false);
            ResultList.transform.Find("DistanceNum").gameObject.SetActive(false);

            ResultPanel.transform.Find("BestRecord").gameObject.SetActive(true);
            Brnum.text = house.deliveryOk.ToString();
            SoundMgr.inst.ShotSound(12);
            // The best-number effect is spawned at the prefab's own position and removed after 1.5
            // seconds.
            GameObject BestNum = Instantiate(bestNumPrefab, bestNumPrefab.transform.position, Quaternion.identity);
            Destroy(BestNum, 1.5f);
        }
        else
        {
            if (btnCode == 3) { ResultDiary(); }
        }

        StageStatus();

        googleManager.DeliveryOkReward(house.deliveryOk);

        googleManager.ScoreAchievement(totalScore);
        googleManager.DeadAchievement(player.achievement_DeadCount);
        googleManager.CoinAchievement(player.achievement_Coin);
        googleManager.DeliveryOkAchievement(house.achievement_DeliveryOkCount);
        googleManager.DeliveryFailAchievement(house.achievement_DeliveryfailCount);

        // The total score and distance are sent to their leaderboards only when they beat the
        // values saved in PlayerPrefs, and each new best is saved at once.
        int BestScore = PlayerPrefs.GetInt("BestTotalScore");
        if (totalScore > BestScore)
        {
            googleManager.SendBoard2(totalScore);
            PlayerPrefs.SetInt("BestTotalScore", totalScore);
            PlayerPrefs.Save();
        }
        int BestDis = PlayerPrefs.GetInt("BestDistance");
        if (DisMachine.distance > BestDis)
        {
            googleManager.SendBoard3(DisMachine.distance);
            PlayerPrefs.SetInt("BestDistance", DisMachine.distance);
            PlayerPrefs.Save();
        }

        PlayCount();

        // The ad chance is delayed by one second with Invoke and runs by name through AdsDeley.
        Invoke("AdsDeley", 1.0f);
        // ResetInGame hides the back button, so the button is turned back on afterwards. btnCode 1
        // then marks the result screen for ReturnBtn and the back key.
        ResetInGame();

        backBtn.SetActive(true);
        btnCode = 1;
    }

    /// <summary>
    /// The mission claim handlers pass the current run or lifetime counter to googleManager, which
    /// checks the matching reward.
    /// </summary>
    public void MissionDistance()
    {
        googleManager.DistanceReward(DisMachine.distance);
    }

    public void MissionScore()
    {
        googleManager.ScoreReward(player.score);
    }

    public void MissionPlayCount()
    {
        googleManager.GamePlayReward(player.achievement_DeadCount);
    }

    public void MissionFailCount()
    {
        googleManager.DeliveryFailReward(house.achievement_DeliveryfailCount);
    }

    /// <summary>
    /// Sets btnCode to 1, the result-screen state, after the coin reward check.
    /// </summary>
    public void MissionGetCoin()
    {
        googleManager.GetCoinReward(player.achievement_Coin);
        btnCode = 1;
    }

    /// <summary>
    /// Saves delivery totals for each stage and shows them as progress. Stage 1 needs 100
    /// deliveries, stage 2 needs 300 and stage 3 needs 1000. The percentage is integer-divided: 150
    /// of 300 gives 50%. Reaching a goal hides that stage's label, uncovers the next stage's label,
    /// and advances stageStatus only from the stage just below. This runs NewStage and the unlock
    /// once per step. Because the checks run in order, one call can move stageStatus from 1 to 3.
    /// </summary>
    public void StageStatus()
    {
        PlayerPrefs.SetInt("StageDeliverySum1", house.stageDeliverySum1);
        // With a divisor of 100 the percentage equals the total itself, so 45 deliveries show
        // "45%".
        stageStatusText[0].text = (((100 * house.stageDeliverySum1) / 100)).ToString() + "%";
        if (house.stageDeliverySum1 >= 100)
        {
            stageStatusText[0].gameObject.SetActive(false);
            stageStatusText[1].transform.Find("OffBtn").gameObject.SetActive(false);
            stageStatusText[1].color = new Color(255, 255, 255, 1);
            if (stageStatus == 1)
            {
                googleManager.NewStage(0);
                stageSelect.Stage2();
                stageStatus = 2;
            }
        }
        PlayerPrefs.SetInt("StageDeliverySum2", house.stageDeliverySum2);
        stageStatusText[1].text = (((100 * house.stageDeliverySum2) / 300)).ToString() + "%";
        if (house.stageDeliverySum2 >= 300)
        {
            stageStatusText[1].gameObject.SetActive(false);
            stageStatusText[2].transform.Find("OffBtn").gameObject.SetActive(false);
            stageStatusText[2].color = new Color(255, 255, 255, 1);
            if (stageStatus == 2)
            {
                googleManager.NewStage(1);
                stageSelect.Stage3();
                stageStatus = 3;
            }
        }
        PlayerPrefs.SetInt("StageDeliverySum3", house.stageDeliverySum3);
        stageStatusText[2].text = (((100 * house.stageDeliverySum3) / 1000)).ToString() + "%";
        if (house.stageDeliverySum3 >= 1000)
        {
            stageStatusText[2].gameObject.SetActive(false);
        }

        PlayerPrefs.SetInt("StageStatus", stageStatus);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Moves the result panel to y = -195 and keeps its x. ResultPanelReMove moves it back to y =
    /// -245.
    /// </summary>
    public void ResultPanelMove()
    {
        rt_ResultPanel = ResultPanel.GetComponent<RectTransform>();
        rt_ResultPanel.localPosition = new Vector3(rt_ResultPanel.localPosition.x, -195, 0);
    }

    public void ResultPanelReMove()
    {
        rt_ResultPanel = ResultPanel.GetComponent<RectTransform>();
        rt_ResultPanel.localPosition = new Vector3(rt_ResultPanel.localPosition.x, -245, 0);
    }

    /// <summary>
    /// Refreshes the coin row from the saved balance after a reward, plays sound 10, and shows a
    /// reward effect centred on uiRoot, destroyed after two seconds.
    /// </summary>
    public void CoinCheck()
    {
        ResultList.transform.Find("CoinNum").GetComponent<Text>().text = PlayerPrefs.GetString("Coin", "0");
        SoundMgr.inst.ShotSound(10);

        rewardEffect = Instantiate(RewardPrefab);
        rewardEffect.transform.SetParent(uiRoot.transform);
        rewardEffect.transform.position = uiRoot.transform.position;
        rewardEffect.transform.localScale = new Vector3(1, 1, 0);
        Destroy(rewardEffect, 2f);
    }

    void ResultDiary()
    {
        int random = Random.Range(0, 10);
        if (random > 100)
        {
            Result2.SetActive(true);
            ResultPanel.GetComponentInChildren<Diary>().DiaryList();
            ResultPanel.GetComponentInChildren<Diary>().DiaryIndex();
        }
    }
    /// <summary>
    /// Closes the new-record screen opened by GameOverMenu: it restores the index and the two rows
    /// it hid, enables again the seven buttons it disabled, and then gives the diary result its
    /// chance.
    /// </summary>
    public void BestRecordBtn()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        ResultPanel.transform.Find("Index").gameObject.SetActive(true);
        ResultList.transform.Find("DeliveryNum").gameObject.SetActive(true);
        ResultList.transform.Find("DistanceNum").gameObject.SetActive(true);
        ResultPanel.transform.Find("BestRecord").gameObject.SetActive(false);
        PlayBtn.GetComponent<Button>().enabled = true;
        backBtn.GetComponent<Button>().enabled = true;
        CharacterBtn.GetComponent<Button>().enabled = true;
        PetBtn.GetComponent<Button>().enabled = true;
        CashBtn.GetComponent<Button>().enabled = true;
        RatingBtn.GetComponent<Button>().enabled = true;
        WorkBtn.GetComponent<Button>().enabled = true;
        ResultDiary();
    }
    /// <summary>
    /// Back button handler, driven by btnCode. States 0 and 4 end any running auto-delivery effect
    /// before returning to the main menu. State 1 closes the result panels first. State 2 rebuilds
    /// the result screen through GameOverMenu. State 3 goes to the main menu. Each call first has a
    /// 2 in 9 ad chance.
    /// </summary>
    public void ReturnBtn()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        AdsCheck(3);
        if (btnCode == 0 | btnCode == 4)
        {
            if (house.autoDeliveryEfc.activeSelf) { house.AutoDeliveryMenuEnd2(); }
            GameMain();
        }
        else if (btnCode == 1)
        {
            backBtn.SetActive(false); PlayBtn.SetActive(false);
            ResultPanel.SetActive(false);
            Result2.SetActive(false);
            GameMain();
        }
        else if (btnCode == 2)
        {
            GameOverMenu();
        }
        else if (btnCode == 3)
        {
            GameMain();
        }
    }

    /// <summary>
    /// Hides the result screen and hands over to player.PlayerPosSet for a new run. btnCode is left
    /// unchanged here.
    /// </summary>
    public void ReStartBtn()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        backBtn.SetActive(false); PlayBtn.SetActive(false);
        ResultPanel.SetActive(false);
        Result2.SetActive(false);
        player.PlayerPosSet();
    }

    /// <summary>
    /// Offers up to two continues per run. A third death goes straight to GameOverMenu. The Cover
    /// is shown when the passed balance is below the current price: for example, 70 coins against
    /// the second continue's 100.
    /// </summary>
    public void ContinuePlay(int coinValue)
    {
        if (continueCount < 2)
        {
            continueCount += 1;

            ContinuePanel.SetActive(true);
            BestDeliveryText.SetActive(false);
            DeliveryText.SetActive(false);
            if (coinValue < continueCoin)
            {
                ContinuePanel.transform.Find("Cover").gameObject.SetActive(true);
            }
        }
        else
        {
            GameOverMenu();
        }
    }

    /// <summary>
    /// Freezes time and requests ad 1 for a free continue.
    /// </summary>
    public void ContinueMovie()
    {
        Time.timeScale = 0;
        ads.ShowUnityAds(1);
    }

    /// <summary>
    /// Revives the player after the continue ad: clears enemies, restores the player and the meter,
    /// closes the panel and its cover, and raises the next continue price to 100. timeScale is not
    /// restored here.
    /// </summary>
    public void ContinueMovieReturn()
    {
        player.EnemySweep();
        player.PlayerResurrection();
        player.PlayerPosSet();

        ContinuePanel.SetActive(false);
        ContinuePanel.transform.Find("Cover").gameObject.SetActive(false);
        continueCoin = 100;
        ContinuePanel.transform.Find("CoinIcon_Shadow").GetComponentInChildren<Text>().text =
            LanguageMng.Instance.GetLanguangString("continuePlayCoin2");
        BestDeliveryText.SetActive(true);
        DeliveryText.SetActive(true);
        DisMachine.gameObject.SetActive(true);
    }

    /// <summary>
    /// Charges the current continue price, then revives the player as ContinueMovieReturn does. The
    /// balance is compared with the price only in ContinuePlay, which shows the Cover when coins
    /// are short.
    /// </summary>
    public void ContinueCoin()
    {
        player.CoinAdd(-continueCoin);
        player.EnemySweep();
        player.PlayerResurrection();
        player.PlayerPosSet();

        ContinuePanel.SetActive(false);
        continueCoin = 100;
        ContinuePanel.transform.Find("CoinIcon_Shadow").GetComponentInChildren<Text>().text =
            LanguageMng.Instance.GetLanguangString("continuePlayCoin2");
        BestDeliveryText.SetActive(true);
        DeliveryText.SetActive(true);
        DisMachine.gameObject.SetActive(true);
    }
    /// <summary>
    /// Declines the continue: closes the panel, clears its cover, unfreezes time and shows the
    /// result screen.
    /// </summary>
    public void ContinueBack()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        ContinuePanel.SetActive(false);
        ContinuePanel.transform.Find("Cover").gameObject.SetActive(false);
        BestDeliveryText.SetActive(true);
        DeliveryText.SetActive(true);
        Time.timeScale = 1;
        GameOverMenu();
    }

    /// <summary>
    /// Opens the banner screen. From any state other than the main menu btnCode becomes 2, so the
    /// way back returns to the result screen. From the main menu it stays 0 and the way back
    /// returns to the main menu. The else branch changes nothing and only keeps 0.
    /// </summary>
    public void PictoBanner()
    {
        if (btnCode != 0)
        {
            btnCode = 2;
        }
        else if (btnCode == 0)
        {
            btnCode = 0;
        }
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        BestDistanceText.SetActive(false);
        BestDeliveryText.SetActive(false);
        googleManager.GooglePlayBtnReset();
        buttonMain.SetActive(false);
        StageSelect.SetActive(false);
        ObjectGenerator.SetActive(false);
        ResultPanel.SetActive(false);
        CharacterBtn.SetActive(false);
        PetBtn.SetActive(false);
        WorkBtn.SetActive(false);
        CashBtn.SetActive(false);
        RatingBtn.SetActive(false);
        OptionBtn.SetActive(false);
        MissionBtn.SetActive(false);
        RankingBtn.SetActive(false);
        GameLogo.SetActive(false);
        StartBtn.SetActive(false);
        PlayBtn.SetActive(false);
        CharacterShop.SetActive(false);
        backBtn.SetActive(true);
        pictoBanner.SetActive(true);
    }
    /// <summary>
    /// Opens the character shop with the same btnCode rule as PictoBanner. The Coin object is
    /// activated before GameObject.Find("Coin") looks it up, because Find only returns active
    /// objects.
    /// </summary>
    public void CharacterBuyBtn()
    {
        if (btnCode != 0)
        {
            btnCode = 2;
        }
        else if (btnCode == 0)
        {
            btnCode = 0;
        }
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        BestDistanceText.SetActive(false);
        BestDeliveryText.SetActive(false);
        googleManager.GooglePlayBtnReset();
        buttonMain.SetActive(false);
        StageSelect.SetActive(false);
        ObjectGenerator.SetActive(false);
        ResultPanel.SetActive(false);
        CharacterBtn.SetActive(false);
        PetBtn.SetActive(false);
        WorkBtn.SetActive(false);
        CashBtn.SetActive(false);
        RatingBtn.SetActive(false);
        OptionBtn.SetActive(false);
        MissionBtn.SetActive(false);
        RankingBtn.SetActive(false);
        GameLogo.SetActive(false);
        StartBtn.SetActive(false);
        PlayBtn.SetActive(false);
        CharacterShop.SetActive(true);
        Coin.SetActive(true);
        backBtn.SetActive(true);
        GameObject.Find("Coin").GetComponent<Text>().text = PlayerPrefs.GetString("Coin", "0");
        player.PlayerResurrection();
    }
    /// <summary>
    /// Same flow as CharacterBuyBtn, but opens the pet shop.
    /// </summary>
    public void PetBuyBtn()
    {
        if (btnCode != 0)
        {
            btnCode = 2;
        }
        else if (btnCode == 0)
        {
            btnCode = 0;
        }
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        BestDistanceText.SetActive(false);
        BestDeliveryText.SetActive(false);
        googleManager.GooglePlayBtnReset();
        buttonMain.SetActive(false);
        StageSelect.SetActive(false);
        ObjectGenerator.SetActive(false);
        ResultPanel.SetActive(false);
        CharacterBtn.SetActive(false);
        PetBtn.SetActive(false);
        WorkBtn.SetActive(false);
        CashBtn.SetActive(false);
        RatingBtn.SetActive(false);
        OptionBtn.SetActive(false);
        MissionBtn.SetActive(false);
        RankingBtn.SetActive(false);
        GameLogo.SetActive(false);
        StartBtn.SetActive(false);
        PlayBtn.SetActive(false);
        PetShop.SetActive(true);
        Coin.SetActive(true);
        backBtn.SetActive(true);
        GameObject.Find("Coin").GetComponent<Text>().text = PlayerPrefs.GetString("Coin", "0");
        player.PlayerResurrection();
    }
    /// <summary>
    /// Same flow as CharacterBuyBtn, but opens the work shop.
    /// </summary>
    public void WorkBuyBtn()
    {
        if (btnCode != 0)
        {
            btnCode = 2;
        }
        else if (btnCode == 0)
        {
            btnCode = 0;
        }
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        BestDistanceText.SetActive(false);
        BestDeliveryText.SetActive(false);
        googleManager.GooglePlayBtnReset();
        buttonMain.SetActive(false);
        StageSelect.SetActive(false);
        ObjectGenerator.SetActive(false);
        ResultPanel.SetActive(false);
        CharacterBtn.SetActive(false);
        PetBtn.SetActive(false);
        WorkBtn.SetActive(false);
        CashBtn.SetActive(false);
        RatingBtn.SetActive(false);
        OptionBtn.SetActive(false);
        MissionBtn.SetActive(false);
        RankingBtn.SetActive(false);
        GameLogo.SetActive(false);
        StartBtn.SetActive(false);
        PlayBtn.SetActive(false);
        WorkShop.SetActive(true);
        Coin.SetActive(true);
        backBtn.SetActive(true);
        GameObject.Find("Coin").GetComponent<Text>().text = PlayerPrefs.GetString("Coin", "0");
        player.PlayerResurrection();
    }
    /// <summary>
    /// Same flow as CharacterBuyBtn, but opens the cash shop.
    /// </summary>
    public void CashBuyBtn()
    {
        if (btnCode != 0)
        {
            btnCode = 2;
        }
        else if (btnCode == 0)
        {
            btnCode = 0;
        }
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        BestDistanceText.SetActive(false);
        BestDeliveryText.SetActive(false);
        googleManager.GooglePlayBtnReset();
        buttonMain.SetActive(false);
        StageSelect.SetActive(false);
        ObjectGenerator.SetActive(false);
        ResultPanel.SetActive(false);
        CharacterBtn.SetActive(false);
        PetBtn.SetActive(false);
        WorkBtn.SetActive(false);
        CashBtn.SetActive(false);
        RatingBtn.SetActive(false);
        OptionBtn.SetActive(false);
        MissionBtn.SetActive(false);
        RankingBtn.SetActive(false);
        GameLogo.SetActive(false);
        StartBtn.SetActive(false);
        PlayBtn.SetActive(false);
        CashShop.SetActive(true);
        Coin.SetActive(true);
        backBtn.SetActive(true);
        GameObject.Find("Coin").GetComponent<Text>().text = PlayerPrefs.GetString("Coin", "0");
        player.PlayerResurrection();
    }

    /// <summary>
    /// Toggles sound. soundStatus is true while the Sound object is off. Turning sound on saves 0,
    /// turning it off saves 1, and both option button sprites are updated to match.
    /// </summary>
    public void SoundBtn()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        if (soundStatus == true)
        {
            key.SaveSoundStatus(0);
            Sound.SetActive(true);
            OptionBtn.GetComponent<Image>().sprite = sndOnSpr;
            buttonMain.transform.Find("OptionBtn").GetComponent<Image>().sprite = sndOnSpr;
            soundStatus = false;
        }
        else if (soundStatus == false)
        {
            key.SaveSoundStatus(1);
            Sound.SetActive(false);
            OptionBtn.GetComponent<Image>().sprite = sndOffSpr;
            buttonMain.transform.Find("OptionBtn").GetComponent<Image>().sprite = sndOffSpr;
            soundStatus = true;
        }
    }
    /// <summary>
    /// Pauses a run: btnCode 4, pause panel shown, touch overlay hidden, time frozen.
    /// </summary>
    public void Stop()
    {
        btnCode = 4;
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        Pause.SetActive(true);
        player.touchPause.SetActive(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Resumes from pause at four times speed while the auto-delivery effect is active, otherwise
    /// at normal speed, and returns to the playing state.
    /// </summary>
    public void Continue()
    {
        if(house.autoDeliveryEfc.activeSelf)
        {
            Time.timeScale = 4f;
        }
        else
        {
            Time.timeScale = 1f;
        }        
        btnCode = 3;
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        Pause.SetActive(false);
    }
    /// <summary>
    /// Closes the pause panel and unfreezes time without changing btnCode.
    /// </summary>
    public void Exit()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        Pause.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Back-key helper, checked in priority order: an open popup is closed; nothing happens while
    /// GameBack is shown; on the title screen the quit dialog opens with a 5 in 9 ad chance; in
    /// state 2 the result screen comes back; otherwise the main menu comes back.
    /// </summary>
    void QuitPopupOnOff()
    {
        if (PopupBtn.activeSelf == true) { QuiteNo_Btn(); return; }
       
        else if (GameBack.activeSelf == true) { return; }

        else if (GameLogo.activeSelf == true)
        {
            AdsCheck(6);
            StartBtn.SetActive(false);
            PopupBtn.SetActive(true);
            PopupBtn.transform.Find("ShopIndex").GetComponent<Text>().text =
                LanguageMng.Instance.GetLanguangString("popUpMessageQuite");
                PopupBtn.transform.Find("Yes").gameObject.SetActive(false);
                PopupBtn.transform.Find("No").gameObject.SetActive(false);
                PopupBtn.transform.Find("QuiteYes").gameObject.SetActive(true);
                PopupBtn.transform.Find("QuiteNo").gameObject.SetActive(true);
                PopupBtn.transform.Find("MoreGame").gameObject.SetActive(true);
        }
        else if (btnCode == 2)
        {
            AdsCheck(3);
            GameOverMenu();
        }
        else
        {
            AdsCheck(3);
            GameMain();
        }
    }

    /// <summary>
    /// Handles the Android back key only, on key release, by dispatching on btnCode.
    /// </summary>
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                switch (btnCode)
                {
                    case 0:
                        QuitPopupOnOff();
                        break;

                    case 1:
                        // On the result screen a first press dismisses a showing new-record panel.
                        // Only the next press leaves for the main menu.
                        if (ResultPanel.transform.Find("BestRecord").gameObject.activeSelf == true)
                        {
                            BestRecordBtn();
                        }
                        else
                        {
                            AdsCheck(3);
                            backBtn.SetActive(false); PlayBtn.SetActive(false);
                            ResultPanel.SetActive(false);
                            Result2.SetActive(false);
                            GameMain();
                        }
                        break;
                    case 2:
                        if (ContinuePanel.activeSelf == true)
                        {
                            ContinueBack();
                        }
                        else
                        {
                            QuitPopupOnOff();
                        }
                        break;
                    case 3:
                        // During play, a press pauses only when neither the continue panel nor the
                        // result panel is open. An open continue panel is declined instead.
                        if (ContinuePanel.activeSelf == false && ResultPanel.activeSelf == false)
                        {
                            Stop();
                        }
                        else if (ContinuePanel.activeSelf == true)
                        {
                            ContinueBack();
                        }
                        break;
                    case 4:
                        // While the auto-delivery offer is open, a press cancels it and starts
                        // play. Otherwise the key toggles pause.
                        if (autoBox == true)
                        {
                            StopCoroutine("AutoDeliverySelect");
                            btnCode = 3;
                            AutoDeliveryDefault();
                        }
                        else if (Pause.activeSelf == true)
                        {
                            Continue();
                        }
                        else if (Pause.activeSelf == false)
                        {
                            Stop();
                        }
                        break;
                    case -1:
                        // Goes back to state 0 and normal time, runs the quit-popup logic, then
                        // hides the popup and restores its default Yes and No buttons with the
                        // Update button hidden.
                        CompanyLogo.SetActive(true);
                        btnCode = 0;
                        Time.timeScale = 1;
                        QuitPopupOnOff();
                        PopupBtn.SetActive(false);
                        PopupBtn.transform.Find("Update").gameObject.SetActive(false);
                        PopupBtn.transform.Find("Yes").gameObject.SetActive(true);
                        PopupBtn.transform.Find("No").gameObject.SetActive(true);
                        break;
                    case 6:
                        return;
                }
            }
        }
    }
    public void QuiteYes_Btn()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        Application.Quit();
    }

    /// <summary>
    /// Resets the quit popup to its default Yes and No layout, as QuiteNo_Btn does, then opens the
    /// store's developer page in the browser.
    /// </summary>
    public void QuiteMoreGames_Btn()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        PopupBtn.SetActive(false);
        PopupBtn.transform.Find("Ok").gameObject.SetActive(false);
        PopupBtn.transform.Find("Yes").gameObject.SetActive(true);
        PopupBtn.transform.Find("No").gameObject.SetActive(true);
        PopupBtn.transform.Find("QuiteYes").gameObject.SetActive(false);
        PopupBtn.transform.Find("QuiteNo").gameObject.SetActive(false);
        PopupBtn.transform.Find("MoreGame").gameObject.SetActive(false);
        if (GameLogo.activeSelf == true) { StartBtn.SetActive(true); }
        Application.OpenURL("http://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
    }

    /// <summary>
    /// Closes the quit popup and puts its buttons back to the default Yes and No layout. The start
    /// button comes back only when the title logo is showing.
    /// </summary>
    public void QuiteNo_Btn()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        PopupBtn.SetActive(false);
        PopupBtn.transform.Find("Ok").gameObject.SetActive(false);
        PopupBtn.transform.Find("Yes").gameObject.SetActive(true);
        PopupBtn.transform.Find("No").gameObject.SetActive(true);
        PopupBtn.transform.Find("QuiteYes").gameObject.SetActive(false);
        PopupBtn.transform.Find("QuiteNo").gameObject.SetActive(false);
        PopupBtn.transform.Find("MoreGame").gameObject.SetActive(false);
        if (GameLogo.activeSelf == true) { StartBtn.SetActive(true); }
    }

    public void Market()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    /// <summary>
    /// Shows the locked-stage notice for stage 2 with a single Ok button, hiding the start button
    /// behind it. LockStage3 does the same with the stage 3 notice.
    /// </summary>
    public void LockStage2()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        StartBtn.SetActive(false);
        this.PopupBtn.SetActive(true);
        this.PopupBtn.transform.Find("ShopIndex").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("stageNotice1");
        PopupBtn.transform.Find("Yes").gameObject.SetActive(false);
        PopupBtn.transform.Find("No").gameObject.SetActive(false);
        PopupBtn.transform.Find("Ok").gameObject.SetActive(true);
    }

    public void LockStage3()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        StartBtn.SetActive(false);
        this.PopupBtn.SetActive(true);
        this.PopupBtn.transform.Find("ShopIndex").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("stageNotice2");
        PopupBtn.transform.Find("Yes").gameObject.SetActive(false);
        PopupBtn.transform.Find("No").gameObject.SetActive(false);
        PopupBtn.transform.Find("Ok").gameObject.SetActive(true);
    }

    public void AdsOut()
    {
        adsOut = true;
    }

    /// <summary>
    /// Shows an interstitial with a chance set by randomValue, but only after the 60-second gate
    /// opens and if ads have not been turned off. Random.Range(1, 10) gives 1 to 9, so the chance
    /// is (randomValue − 1) / 9: 3 gives 2/9, 5 gives 4/9 and 6 gives 5/9.
    /// </summary>
    void AdsCheck(int randomValue)
    {
        if (adsTime)
        {
            if(adsOut == false)
            {
            int random = Random.Range(1, 10);
                if (random < randomValue)
                {
                    ads.Show_Interstitial();
                }
            }
        }
    }
    /// <summary>
    /// Closes the ad gate and starts the coroutine overload of AdsCheck, which opens the gate again
    /// after 60 scaled seconds.
    /// </summary>
    public void AdsTimeStart()
    {
        adsTime = false;
        StartCoroutine(AdsCheck());
    }

    IEnumerator AdsCheck()
    {
        yield return new WaitForSeconds(60f);
        adsTime = true;
    }
}
