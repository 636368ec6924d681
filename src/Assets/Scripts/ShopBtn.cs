/*
 * Runs the in-game shop for characters, pets, item upgrades and cash products. A click handler
 * stores a pending selection (group, index, button, price) and opens a confirmation popup.
 * Continue then spends coins, saves ownership or level, and restyles buttons, while BuyCash
 * applies cash-product results. The *Log methods rebuild button states from saved values. The
 * Item*Set methods map an upgrade level to its next price and gameplay value and store that level.
 * A click handler must run before Continue or BuyCash, because both read the fields it sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopBtn : MonoBehaviour
{
    public GoogleManager googleManager;
    public PluginManager pluginManager;
    public Player player;
    public Menu menu;
    public DistanceMachine disMachine;
    public Key key;

    public GameObject popUp;
    public Text coinText;
    /// <summary>
    /// Working copy of the coin balance. Every click handler parses it from coinText, and Continue
    /// or BuyCash change it and write it back as a string.
    /// </summary>
    int coin;
    /// <summary>
    /// Coin cost of the pending selection, set by the switch in each click handler. It is 0 for
    /// every cash product and for character 0 and pet 0, so those never fail the balance check in
    /// Continue.
    /// </summary>
    int price;

    public Button[] cashBtn;
    public Button[] chaBtn;
    public Button[] itemBtn;
    public Button[] petBtn;

    public Image[] itemLevelBar01;
    public Image[] itemLevelBar02;
    public Image[] itemLevelBar03;
    public Image[] itemLevelBar04;
    public Image[] itemLevelBar05;
    public Image[] itemLevelBar06;

    public Text[] unLockCharacter;
    public Text[] unLockPet;

    /// <summary>
    /// Used as an ownership marker: a button whose sprite equals selBtn counts as bought or at
    /// maximum level, and the click handlers compare against it.
    /// </summary>
    public Sprite selBtn;

    public StartGame startGame;

    /// <summary>
    /// Pending character button from the last ButtonClicked. btnTemp2 holds the character shown as
    /// in use; it starts null, so PlayCharacterLog must set it before a purchase or switch
    /// dereferences it.
    /// </summary>
    Button btnTemp;
    public Button btnTemp2 = null;
    /// <summary>
    /// Same pending/current pair for pets; PlayPetLog must set petbtnTemp2 before PetClicked or a
    /// pet purchase uses it.
    /// </summary>
    Button petbtnTemp;
    public Button petbtnTemp2 = null;
    Button cashbtnTemp;
    Button itembtnTemp;
    /// <summary>
    /// Index of the pending button inside its own array, read by Continue and BuyCash to pick the
    /// branch.
    /// </summary>
    int numTemp;
    /// <summary>
    /// Pending shop group: 0 character, 1 cash, 2 item, 3 pet. Click handlers set it and Continue
    /// branches on it.
    /// </summary>
    int group;
    /// <summary>
    /// Coins granted by cash products 2 to 6. Products 0 and 1 leave it unchanged, and BuyCash uses
    /// it only when numTemp is 2 or more.
    /// </summary>
    int coinPrice;

    /// <summary>
    /// Cost of each item's next upgrade, set by Item1Set..Item6Set and read by ItemClicked as the
    /// price. The matching method sets it to 0 at maximum level.
    /// </summary>
    int itemLevelSum1; //아이템레벨 구매가격
    int itemLevelSum2;
    int itemLevelSum3;
    int itemLevelSum4;
    int itemLevelSum5;
    int itemLevelSum6;

    /// <summary>
    /// Order meter range sent to disMachine, narrowed by Item6Set as the level rises.
    /// </summary>
    int orderMeterMin; //오더미터 거리설정
    int orderMeterMax;

    int bonusTimer; //보너스타임 시간설정
    float penalty; //패널티타임 비율
    float magnetTime;
    float attackTime;
    float shieldTime;

    /// <summary>
    /// Achievement counters: the Log methods load them from PlayerPrefs and Continue increments
    /// them before reporting to googleManager.
    /// </summary>
    public int achievement_LevelUpCount;
    public int achievement_CharacterBuyCount;
    public int achievement_PetBuyCount;




    /// <summary>
    /// Each index is written out so every lambda captures its own constant; a for loop capturing
    /// its counter would hand the final value to every listener. The arrays need at least 7 cash,
    /// 20 character, 7 item and 11 pet buttons, or Awake throws IndexOutOfRangeException.
    /// </summary>
    void Awake()
    {
        cashBtn[0].onClick.AddListener(() => CashClicked(0));
        cashBtn[1].onClick.AddListener(() => CashClicked(1));
        cashBtn[2].onClick.AddListener(() => CashClicked(2));
        cashBtn[3].onClick.AddListener(() => CashClicked(3));
        cashBtn[4].onClick.AddListener(() => CashClicked(4));
        cashBtn[5].onClick.AddListener(() => CashClicked(5));
        cashBtn[6].onClick.AddListener(() => CashClicked(6));

        chaBtn[0].onClick.AddListener(() => ButtonClicked(0));
        chaBtn[1].onClick.AddListener(() => ButtonClicked(1));
        chaBtn[2].onClick.AddListener(() => ButtonClicked(2));
        chaBtn[3].onClick.AddListener(() => ButtonClicked(3));
        chaBtn[4].onClick.AddListener(() => ButtonClicked(4));
        chaBtn[5].onClick.AddListener(() => ButtonClicked(5));
        chaBtn[6].onClick.AddListener(() => ButtonClicked(6));
        chaBtn[7].onClick.AddListener(() => ButtonClicked(7));
        chaBtn[8].onClick.AddListener(() => ButtonClicked(8));
        chaBtn[9].onClick.AddListener(() => ButtonClicked(9));
        chaBtn[10].onClick.AddListener(() => ButtonClicked(10));
        chaBtn[11].onClick.AddListener(() => ButtonClicked(11));
        chaBtn[12].onClick.AddListener(() => ButtonClicked(12));
        chaBtn[13].onClick.AddListener(() => ButtonClicked(13));
        chaBtn[14].onClick.AddListener(() => ButtonClicked(14));
        chaBtn[15].onClick.AddListener(() => ButtonClicked(15));
        chaBtn[16].onClick.AddListener(() => ButtonClicked(16));
        chaBtn[17].onClick.AddListener(() => ButtonClicked(17));
        chaBtn[18].onClick.AddListener(() => ButtonClicked(18));
        chaBtn[19].onClick.AddListener(() => ButtonClicked(19));

        itemBtn[0].onClick.AddListener(() => ItemClicked(0));
        itemBtn[1].onClick.AddListener(() => ItemClicked(1));
        itemBtn[2].onClick.AddListener(() => ItemClicked(2));
        itemBtn[3].onClick.AddListener(() => ItemClicked(3));
        itemBtn[4].onClick.AddListener(() => ItemClicked(4));
        itemBtn[5].onClick.AddListener(() => ItemClicked(5));
        itemBtn[6].onClick.AddListener(() => ItemClicked(6));

        petBtn[0].onClick.AddListener(() => PetClicked(0));
        petBtn[1].onClick.AddListener(() => PetClicked(1));
        petBtn[2].onClick.AddListener(() => PetClicked(2));
        petBtn[3].onClick.AddListener(() => PetClicked(3));
        petBtn[4].onClick.AddListener(() => PetClicked(4));
        petBtn[5].onClick.AddListener(() => PetClicked(5));
        petBtn[6].onClick.AddListener(() => PetClicked(6));
        petBtn[7].onClick.AddListener(() => PetClicked(7));
        petBtn[8].onClick.AddListener(() => PetClicked(8));
        petBtn[9].onClick.AddListener(() => PetClicked(9));
        petBtn[10].onClick.AddListener(() => PetClicked(10));
    }

    /// <summary>
    /// Greys out an owned character button and clears its price label. Other values leave the
    /// button unchanged. Continue also calls it, so the counter reload at the end happens just
    /// before Continue increments that counter.
    /// </summary>
    public void BuyLog(int btnNum, int chaValue)
    {
        if (chaValue == (int)DB.IsBuyType.Buy)
        {
            chaBtn[btnNum].GetComponent<Image>().sprite = selBtn;
            chaBtn[btnNum].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            unLockCharacter[btnNum].GetComponentInChildren<Text>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            // Only labels named "UnlockCount" have a "CountNum" child. Find would return null on
            // the others, so the name check guards the SetActive call.
            if(unLockCharacter[btnNum].name == "UnlockCount")
            {
                unLockCharacter[btnNum].transform.Find("CountNum").gameObject.SetActive(false);
            }
            chaBtn[btnNum].GetComponentInChildren<Text>().text = string.Empty;
        }

        // Runs whatever chaValue is, so loading any character state refreshes the counter from
        // storage.
        achievement_CharacterBuyCount = PlayerPrefs.GetInt("achievement_CharacterBuyCount");
    }

    /// <summary>
    /// Tints the in-use character yellow and records it, so the next switch or purchase can grey it
    /// back out.
    /// </summary>
    public void PlayCharacterLog(int playValue)
    {
        chaBtn[playValue].GetComponent<Image>().color = new Color(1, 1, 0, 1);
        btnTemp2 = chaBtn[playValue];
    }

    /// <summary>
    /// Pet version of BuyLog: greys out an owned pet button, hides its unlock count and reloads the
    /// pet purchase counter.
    /// </summary>
    public void PetBuyLog(int petbtnNum, int petValue)
    {
        if (petValue == (int)DB.IsBuyType.Buy)
        {
            petBtn[petbtnNum].GetComponent<Image>().sprite = selBtn;
            petBtn[petbtnNum].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            unLockPet[petbtnNum].GetComponentInChildren<Text>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            if (unLockPet[petbtnNum].name == "UnlockCount")
            {
                unLockPet[petbtnNum].transform.Find("CountNum").gameObject.SetActive(false);
            }
            petBtn[petbtnNum].GetComponentInChildren<Text>().text = string.Empty;
        }
        achievement_PetBuyCount = PlayerPrefs.GetInt("achievement_PetBuyCount");
    }

    /// <summary>
    /// Marks the in-use pet yellow and stores it in petbtnTemp2 for later switches.
    /// </summary>
    public void PlayPetLog(int playPetValue)
    {
        petBtn[playPetValue].GetComponent<Image>().color = new Color(1, 1, 0, 1);
        petbtnTemp2 = petBtn[playPetValue];
    }

    /// <summary>
    /// Restores cash product 0: when owned it greys the button and calls menu.AdsOut. It also loads
    /// the level-up counter whatever the value is.
    /// </summary>
    public void Cashtem1Log(int cash1Value)
    {
        if (cash1Value == (int)DB.IsBuyType.Buy)
        {
            cashBtn[0].GetComponent<Image>().sprite = selBtn;
            cashBtn[0].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            cashBtn[0].GetComponentInChildren<Text>().text = string.Empty;
            menu.AdsOut();
        }
        achievement_LevelUpCount = PlayerPrefs.GetInt("achievement_LevelUpCount");
    }

    /// <summary>
    /// Restores cash product 1: when owned it greys the button and turns on player.CoinDouble. Any
    /// other value does nothing.
    /// </summary>
    public void Cashtem2Log(int cash2Value)
    {
        if (cash2Value == (int)DB.IsBuyType.Buy)
        {
            cashBtn[1].GetComponent<Image>().sprite = selBtn;
            cashBtn[1].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            cashBtn[1].GetComponentInChildren<Text>().text = string.Empty;
            player.CoinDouble();
        }
    }

    // 아이템1 - 충돌 / 아이템2 - 자석 / 아이템3 - 공격 / 아이템4 - 쉴드 / 아이템 5 - 보너스 / 아이템6 - 오더미터
    public void item0Log(int item0Value)
    {
        // Item 0 has no levels: it is either bought, and its button greyed and emptied, or left as
        // is.
        if (item0Value == (int)DB.IsBuyType.Buy)
        {
            itemBtn[0].GetComponent<Image>().sprite = selBtn;
            itemBtn[0].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            itemBtn[0].GetComponentInChildren<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// item1Value is the saved level 0..5. The loop lights that many bars, and Item1Set(item1Value
    /// - 1) sets the next price and the penalty for that level and stores the level again. Example:
    /// 2 lights bars 0 and 1, then Item1Set(1) gives price 2500 and penalty 1.2, which go to the
    /// label and player.PenaltyTime. At 5 the price is 0 and the button is marked maxed.
    /// </summary>
    public void item1Log(int item1Value)
    {
        for (int i = 0; i < item1Value; i++)
        {
            itemLevelBar01[i].color = new Color(1, 1, 1, 1);
        }
        Item1Set(item1Value - 1);
        itemBtn[1].GetComponentInChildren<Text>().text = itemLevelSum1.ToString()+"G";
        player.PenaltyTime(penalty);
        if (item1Value >= 5)
        {
            itemLevelBar01[4].color = new Color(1, 1, 1, 1);
            itemBtn[1].GetComponent<Image>().sprite = selBtn;
            itemBtn[1].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            itemBtn[1].GetComponentInChildren<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Same level restore as item1Log for item 2, passing magnetTime to player.skillMagnet.
    /// </summary>
    public void item2Log(int item2Value)
    {
        for (int i = 0; i < item2Value; i++)
        {
            itemLevelBar02[i].color = new Color(1, 1, 1, 1);
        }
        Item2Set(item2Value - 1);
        itemBtn[2].GetComponentInChildren<Text>().text = itemLevelSum2.ToString() + "G";
        player.skillMagnet = magnetTime;
        if (item2Value >= 5)
        {
            itemLevelBar02[4].color = new Color(1, 1, 1, 1);
            itemBtn[2].GetComponent<Image>().sprite = selBtn;
            itemBtn[2].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            itemBtn[2].GetComponentInChildren<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Same level restore for item 3, passing attackTime to player.skillAttack.
    /// </summary>
    public void item3Log(int item3Value)
    {
        for (int i = 0; i < item3Value; i++)
        {
            itemLevelBar03[i].color = new Color(1, 1, 1, 1);
        }
        Item3Set(item3Value - 1);
        itemBtn[3].GetComponentInChildren<Text>().text = itemLevelSum3.ToString() + "G";
        player.skillAttack = attackTime;
        if (item3Value >= 5)
        {
            itemLevelBar03[4].color = new Color(1, 1, 1, 1);
            itemBtn[3].GetComponent<Image>().sprite = selBtn;
            itemBtn[3].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            itemBtn[3].GetComponentInChildren<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Same level restore for item 4, passing shieldTime to player.skillShield.
    /// </summary>
    public void item4Log(int item4Value)
    {
        for (int i = 0; i < item4Value; i++)
        {
            itemLevelBar04[i].color = new Color(1, 1, 1, 1);
        }
        Item4Set(item4Value - 1);
        itemBtn[4].GetComponentInChildren<Text>().text = itemLevelSum4.ToString() + "G";
        player.skillShield = shieldTime;
        if (item4Value >= 5)
        {
            itemLevelBar04[4].color = new Color(1, 1, 1, 1);
            itemBtn[4].GetComponent<Image>().sprite = selBtn;
            itemBtn[4].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            itemBtn[4].GetComponentInChildren<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Same level restore for item 5, passing bonusTimer to player.BonusTimer.
    /// </summary>
    public void item5Log(int item5Value)
    {
        for (int i = 0; i < item5Value; i++)
        {
            itemLevelBar05[i].color = new Color(1, 1, 1, 1);
        }
        Item5Set(item5Value - 1);
        itemBtn[5].GetComponentInChildren<Text>().text = itemLevelSum5.ToString() + "G";
        player.BonusTimer(bonusTimer);
        if (item5Value >= 5)
        {
            itemLevelBar05[4].color = new Color(1, 1, 1, 1);
            itemBtn[5].GetComponent<Image>().sprite = selBtn;
            itemBtn[5].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            itemBtn[5].GetComponentInChildren<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Same level restore for item 6, passing the order meter min and max to disMachine.
    /// </summary>
    public void item6Log(int item6Value)
    {
        for (int i = 0; i < item6Value; i++)
        {
            itemLevelBar06[i].color = new Color(1, 1, 1, 1);
        }
        Item6Set(item6Value - 1);
        itemBtn[6].GetComponentInChildren<Text>().text = itemLevelSum6.ToString() + "G";
        disMachine.OrderMeterNum(orderMeterMin, orderMeterMax); //원, 최대
        if (item6Value >= 5)
        {
            itemLevelBar06[4].color = new Color(1, 1, 1, 1);
            itemBtn[6].GetComponent<Image>().sprite = selBtn;
            itemBtn[6].GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            itemBtn[6].GetComponentInChildren<Text>().text = string.Empty;
        }
    }


    /// <summary>
    /// levelNum is the index of the highest lit bar, so levelNum + 1 is the level, 0 to 5, and
    /// levelNum -1 means level 0. The penalty drops by 0.4 per level, from 2 to 0. A level outside
    /// 0..5 leaves both fields as they were, but the level is still saved.
    /// </summary>
    void Item1Set(int levelNum) // 프로퍼티 파일에 저장하고 게임 열때 값 호출
    {
        if (levelNum + 1 == 0)
        {
            itemLevelSum1 = 500;
            penalty = 2;
        }
        else if (levelNum + 1 == 1)
        {
            itemLevelSum1 = 1000;
            penalty = 1.6f;
        }
        else if (levelNum + 1 == 2)
        {
            itemLevelSum1 = 2500;
            penalty = 1.2f;
        }
        else if (levelNum + 1 == 3)
        {
            itemLevelSum1 = 5000;
            penalty = 0.8f;
        }
        else if (levelNum + 1 == 4)
        {
            itemLevelSum1 = 8000;
            penalty = 0.4f;
        }
        else if (levelNum + 1 == 5)
        {
            itemLevelSum1 = 0;
            penalty = 0;
        }

        PlayerPrefs.SetInt("SaveItem1", levelNum + 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same level table as Item1Set; magnetTime rises by 0.6 per level, from 0 to 3, and the level
    /// goes to "SaveItem2".
    /// </summary>
    void Item2Set(int levelNum)
    {
        if (levelNum + 1 == 0)
        {
            itemLevelSum2 = 500;
            magnetTime = 0;
        }
        else if (levelNum + 1 == 1)
        {
            itemLevelSum2 = 1000;
            magnetTime = 0.6f;
        }
        else if (levelNum + 1 == 2)
        {
            itemLevelSum2 = 2500;
            magnetTime = 1.2f;
        }
        else if (levelNum + 1 == 3)
        {
            itemLevelSum2 = 5000;
            magnetTime = 1.8f;
        }
        else if (levelNum + 1 == 4)
        {
            itemLevelSum2 = 8000;
            magnetTime = 2.4f;
        }
        else if (levelNum + 1 == 5)
        {
            itemLevelSum2 = 0;
            magnetTime = 3;
        }

        PlayerPrefs.SetInt("SaveItem2", levelNum + 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same table for attackTime, 0 to 3 in steps of 0.6, saved under "SaveItem3".
    /// </summary>
    void Item3Set(int levelNum)
    {
        if (levelNum + 1 == 0)
        {
            itemLevelSum3 = 500;
            attackTime = 0;
        }
        else if (levelNum + 1 == 1)
        {
            itemLevelSum3 = 1000;
            attackTime = 0.6f;
        }
        else if (levelNum + 1 == 2)
        {
            itemLevelSum3 = 2500;
            attackTime = 1.2f;
        }
        else if (levelNum + 1 == 3)
        {
            itemLevelSum3 = 5000;
            attackTime = 1.8f;
        }
        else if (levelNum + 1 == 4)
        {
            itemLevelSum3 = 8000;
            attackTime = 2.4f;
        }
        else if (levelNum + 1 == 5)
        {
            itemLevelSum3 = 0;
            attackTime = 3;
        }

        PlayerPrefs.SetInt("SaveItem3", levelNum + 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same table for shieldTime, 0 to 3 in steps of 0.6, saved under "SaveItem4".
    /// </summary>
    void Item4Set(int levelNum)
    {
        if (levelNum + 1 == 0)
        {
            itemLevelSum4 = 500;
            shieldTime = 0;
        }
        else if (levelNum + 1 == 1)
        {
            itemLevelSum4 = 1000;
            shieldTime = 0.6f;
        }
        else if (levelNum + 1 == 2)
        {
            itemLevelSum4 = 2500;
            shieldTime = 1.2f;
        }
        else if (levelNum + 1 == 3)
        {
            itemLevelSum4 = 5000;
            shieldTime = 1.8f;
        }
        else if (levelNum + 1 == 4)
        {
            itemLevelSum4 = 8000;
            shieldTime = 2.4f;
        }
        else if (levelNum + 1 == 5)
        {
            itemLevelSum4 = 0;
            shieldTime = 3;
        }

        PlayerPrefs.SetInt("SaveItem4", levelNum + 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same prices; bonusTimer grows by 2 per level, from 15 to 25, saved under "SaveItem5".
    /// </summary>
    void Item5Set(int levelNum)
    {
        if (levelNum + 1 == 0)
        {
            itemLevelSum5 = 500;
            bonusTimer = 15;
        }
        else if (levelNum + 1 == 1)
        {
            itemLevelSum5 = 1000;
            bonusTimer = 17;
        }
        else if (levelNum + 1 == 2)
        {
            itemLevelSum5 = 2500;
            bonusTimer = 19;
        }
        else if (levelNum + 1 == 3)
        {
            itemLevelSum5 = 5000;
            bonusTimer = 21;
        }
        else if (levelNum + 1 == 4)
        {
            itemLevelSum5 = 8000;
            bonusTimer = 23;
        }
        else if (levelNum + 1 == 5)
        {
            itemLevelSum5 = 0;
            bonusTimer = 25;
        }
        PlayerPrefs.SetInt("SaveItem5", levelNum + 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same prices; the order meter range narrows from 8–15 at level 0 to 6–7 at level 5, saved
    /// under "SaveItem6".
    /// </summary>
    void Item6Set(int levelNum)
    {
        if (levelNum + 1 == 0)
        {
            itemLevelSum6 = 500;
            orderMeterMin = 8;
            orderMeterMax = 15;
        }
        else if (levelNum + 1 == 1)
        {
            itemLevelSum6 = 1000;
            orderMeterMin = 7;
            orderMeterMax = 13;
        }
        else if (levelNum + 1 == 2)
        {
            itemLevelSum6 = 2500;
            orderMeterMin = 7;
            orderMeterMax = 11;
        }
        else if (levelNum + 1 == 3)
        {
            itemLevelSum6 = 5000;
            orderMeterMin = 7;
            orderMeterMax = 9;
        }
        else if (levelNum + 1 == 4)
        {
            itemLevelSum6 = 8000;
            orderMeterMin = 7;
            orderMeterMax = 8;
        }
        else if (levelNum + 1 == 5)
        {
            itemLevelSum6 = 0;
            orderMeterMin = 6;
            orderMeterMax = 7;
        }
        PlayerPrefs.SetInt("SaveItem6", levelNum + 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Applies a completed cash payment and relies on numTemp and cashbtnTemp from the last
    /// CashClicked. Products 0 and 1 need buyValue to match numTemp. Products 2 and up add
    /// coinPrice without checking buyValue. Example: numTemp 3, coin 1000, so coin becomes 3800 and
    /// "3800" is saved.
    /// </summary>
    public void BuyCash(string buyValue)
    {
        SoundMgr.inst.ShotSound(6);
        // The success message is set before the branch, so it shows even when no branch matches.
        popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessagePaymentComplete");
        if (numTemp == 0 && "0" == buyValue)
        {
            cashbtnTemp.GetComponent<Image>().sprite = selBtn;
            cashbtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            cashbtnTemp.GetComponentInChildren<Text>().text = string.Empty;
            PlayerPrefs.SetInt("SaveAdOut", (int)DB.IsBuyType.Buy);
            PlayerPrefs.Save();
            menu.AdsOut();
        }
        else if (numTemp == 1 && "1" == buyValue)
        {
            cashbtnTemp.GetComponent<Image>().sprite = selBtn;
            cashbtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            cashbtnTemp.GetComponentInChildren<Text>().text = string.Empty;
            PlayerPrefs.SetInt("SaveCoinDouble", (int)DB.IsBuyType.Buy);
            PlayerPrefs.Save();
            player.CoinDouble();
        }
        else if (numTemp >= 2)
        {
            // coin holds the balance parsed when the cash button was clicked, not a fresh read.
            coin = coin + coinPrice;
            coinText.text = coin.ToString();
            PlayerPrefs.SetString("Coin", coinText.text);
            PlayerPrefs.Save();
        }
    }

    //팝업창에 있는 버튼은 코인이 충분하지 않은 경우 "Charge"로 변함
    public void Continue()
    {
        // Confirmation handler. The popup first switches to the cancel message with only Ok
        // visible; each success branch then overwrites the text.
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessagePaymentCancle");
        popUp.transform.Find("Ok").gameObject.SetActive(true);
        popUp.transform.Find("Yes").gameObject.SetActive(false);
        popUp.transform.Find("No").gameObject.SetActive(false);
        // Cash products go to pluginManager.Payment. Their price is 0, so the balance check below
        // fails and no later branch matches group 1; the coins or unlock arrive through BuyCash.
        if (group == 1)
        {
            pluginManager.Payment(numTemp);
        }
        // The balance check comes before every purchase branch, so nothing is charged or saved on
        // a shortfall. Example: price 1300 with coin 1000 shows the lack-of-coin message and the
        // Charge button.
        if (price > coin)
        {
            popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageLackCoin");
            RectTransform ok = popUp.transform.Find("Ok").GetComponent<RectTransform>();
            // Moves Ok to make room for Charge; Charge() puts it back at its default spot.
            ok.localPosition = new Vector3(-0.00004148483f, 56.00005f, 0);
            popUp.transform.Find("Charge").gameObject.SetActive(true);
        }
        
        //캐릭터 구매
        else if (group == 0)
        {
            SoundMgr.inst.ShotSound(6);
            popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessagePaymentComplete");
            // BuyLog also reloads the counter from PlayerPrefs, so the increment below continues
            // from the stored count.
            BuyLog(numTemp, (int)DB.IsBuyType.Buy);
            btnTemp.GetComponent<Image>().sprite = selBtn;
            // The old selection (btnTemp2) is greyed before btnTemp2 is reassigned; swapping these
            // steps would grey the new one instead.
            btnTemp2.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            btnTemp.GetComponent<Image>().color = new Color(1, 1, 0, 1);
            btnTemp.GetComponentInChildren<Text>().text = string.Empty;
            btnTemp2 = btnTemp;

            achievement_CharacterBuyCount++;
            PlayerPrefs.SetInt("achievement_CharacterBuyCount", achievement_CharacterBuyCount);

            googleManager.CharacterBuyAchievement(achievement_CharacterBuyCount);

            coin = coin - price;
            coinText.text = coin.ToString();
            PlayerPrefs.SetString("Coin", coinText.text);
            PlayerPrefs.Save();

            // key stores both ownership and the in-use character, so a bought character is
            // equipped at once.
            key.SaveCharacter(numTemp, (int)DB.IsBuyType.Buy);
            key.SavePlayCharacter(numTemp);
        }
        //펫 구매
        else if (group == 3)
        {
            SoundMgr.inst.ShotSound(6);
            popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessagePaymentComplete");
            // Same sequence as the character branch: restyle, count, report, charge coins, then
            // save ownership and the in-use pet through key.
            PetBuyLog(numTemp, (int)DB.IsBuyType.Buy);
            petbtnTemp.GetComponent<Image>().sprite = selBtn;
            petbtnTemp2.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            petbtnTemp.GetComponent<Image>().color = new Color(1, 1, 0.0f, 1);
            petbtnTemp.GetComponentInChildren<Text>().text = string.Empty;
            petbtnTemp2 = petbtnTemp;

            achievement_PetBuyCount++;
            PlayerPrefs.SetInt("achievement_PetBuyCount", achievement_PetBuyCount);

            googleManager.PetBuyAchievement(achievement_PetBuyCount);

            coin = coin - price;
            coinText.text = coin.ToString();
            PlayerPrefs.SetString("Coin", coinText.text);
            PlayerPrefs.Save();
            key.SavePet(numTemp, (int)DB.IsBuyType.Buy);
            key.SavePlayPet(numTemp);
        }
        //업그레이드 구매
        else if (group == 2)
        {
            SoundMgr.inst.ShotSound(6);

            // Item 0 counts as a plain purchase. Every other item is a level-up, which increments
            // the counter and reports both the achievement and the reward.
            if(numTemp == 0)
            {
                popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessagePaymentComplete");
            }
            else
            {
                popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageLevelUp");

                achievement_LevelUpCount++;
                googleManager.LevelUpAchievement(achievement_LevelUpCount);

                googleManager.LevelUpReward(achievement_LevelUpCount);
            }

            // Saved on both paths; for item 0 it stores the value unchanged.
            PlayerPrefs.SetInt("achievement_LevelUpCount", achievement_LevelUpCount);

            coin = coin - price;
            coinText.text = coin.ToString();
            PlayerPrefs.SetString("Coin", coinText.text);
            PlayerPrefs.Save();

            if (numTemp == 0)
            {
                itembtnTemp.GetComponent<Image>().sprite = selBtn;
                itembtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
                itembtnTemp.GetComponentInChildren<Text>().text = string.Empty;
                PlayerPrefs.SetInt("SaveItem0", (int)DB.IsBuyType.Buy);
                PlayerPrefs.Save();
                // Buying item 0 also calls Pop on ObjectGenerator's itemPool3.
                ObjectGenerator.instance.itemPool3.Pop();
            }
            else if (numTemp == 1)
            {
                // The level is the number of white bars, so the first non-white bar is the one to
                // light. Item1Set(i) then moves to level i + 1. Example: bars 0 and 1 lit, so i is
                // 2, giving level 3, next price 5000 and penalty 0.8; the 2500 charged was read
                // when the item was clicked. If every bar is lit, nothing changes.
                for(int i=0;i<5;i++)
                {
                    if (itemLevelBar01[i].color != new Color(1, 1, 1, 1))
                    {
                        itemLevelBar01[i].color = new Color(1, 1, 1, 1);
                        Item1Set(i);
                        itemBtn[1].GetComponentInChildren<Text>().text = itemLevelSum1.ToString() + "G";
                        player.PenaltyTime(penalty);
                        // Lighting bar 4 reaches level 5, so the button gets the maxed styling.
                        if (i == 4)
                        {
                            itembtnTemp.GetComponent<Image>().sprite = selBtn;
                            itembtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
                            itembtnTemp.GetComponentInChildren<Text>().text = string.Empty;
                        }
                        break;
                    } 
                }
            }
            else if (numTemp == 2)
            {
                // Same next-bar level-up as item 1, for the magnet upgrade.
                for (int i = 0; i < 5; i++)
                {
                    if (itemLevelBar02[i].color != new Color(1, 1, 1, 1))
                    {
                        itemLevelBar02[i].color = new Color(1, 1, 1, 1);
                        Item2Set(i);
                        itemBtn[2].GetComponentInChildren<Text>().text = itemLevelSum2.ToString() + "G";
                        player.skillMagnet = magnetTime;
                        if (i == 4)
                        {
                            itembtnTemp.GetComponent<Image>().sprite = selBtn;
                            itembtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
                            itembtnTemp.GetComponentInChildren<Text>().text = string.Empty;
                        }
                        break;
                    }
                }
            }
            else if (numTemp == 3)
            {
                // Same next-bar level-up, for the attack upgrade.
                for (int i = 0; i < 5; i++)
                {
                    if (itemLevelBar03[i].color != new Color(1, 1, 1, 1))
                    {
                        itemLevelBar03[i].color = new Color(1, 1, 1, 1);
                        Item3Set(i);
                        itemBtn[3].GetComponentInChildren<Text>().text = itemLevelSum3.ToString() + "G";
                        player.skillAttack = attackTime;
                        if (i == 4)
                        {
                            itembtnTemp.GetComponent<Image>().sprite = selBtn;
                            itembtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
                            itembtnTemp.GetComponentInChildren<Text>().text = string.Empty;
                        }
                        break;
                    }
                }
            }
            else if (numTemp == 4)
            {
                // Same next-bar level-up, for the shield upgrade.
                for (int i = 0; i < 5; i++)
                {
                    if (itemLevelBar04[i].color != new Color(1, 1, 1, 1))
                    {
                        itemLevelBar04[i].color = new Color(1, 1, 1, 1);
                        Item4Set(i);
                        itemBtn[4].GetComponentInChildren<Text>().text = itemLevelSum4.ToString() + "G";
                        player.skillShield = shieldTime;
                        if (i == 4)
                        {
                            itembtnTemp.GetComponent<Image>().sprite = selBtn;
                            itembtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
                            itembtnTemp.GetComponentInChildren<Text>().text = string.Empty;
                        }
                        break;
                    }
                }
            }
            else if (numTemp == 5)
            {
                // Same next-bar level-up, for the bonus timer.
                for (int i = 0; i < 5; i++)
                {
                    if (itemLevelBar05[i].color != new Color(1, 1, 1, 1))
                    {
                        itemLevelBar05[i].color = new Color(1, 1, 1, 1);
                        Item5Set(i);
                        itemBtn[5].GetComponentInChildren<Text>().text = itemLevelSum5.ToString() + "G";
                        player.BonusTimer(bonusTimer);
                        if (i == 4)
                        {
                            itembtnTemp.GetComponent<Image>().sprite = selBtn;
                            itembtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
                            itembtnTemp.GetComponentInChildren<Text>().text = string.Empty;
                        }
                        break;
                    }
                }
            }
            else if (numTemp == 6)
            {
                // Same next-bar level-up, for the order meter range.
                for (int i = 0; i < 5; i++)
                {
                    if (itemLevelBar06[i].color != new Color(1, 1, 1, 1))
                    {
                        itemLevelBar06[i].color = new Color(1, 1, 1, 1);
                        Item6Set(i);
                        itemBtn[6].GetComponentInChildren<Text>().text = itemLevelSum6.ToString() + "G";
                        disMachine.OrderMeterNum(orderMeterMin, orderMeterMax); //원, 최대
                        if (i == 4)
                        {
                            itembtnTemp.GetComponent<Image>().sprite = selBtn;
                            itembtnTemp.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
                            itembtnTemp.GetComponentInChildren<Text>().text = string.Empty;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Closes the popup and puts back its Yes/No state for the next confirmation. The start button
    /// returns only while the game logo is active.
    /// </summary>
    public void Exit()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);

        popUp.SetActive(false);
        popUp.transform.Find("Ok").gameObject.SetActive(false);
        popUp.transform.Find("Charge").gameObject.SetActive(false);
        popUp.transform.Find("Yes").gameObject.SetActive(true);
        popUp.transform.Find("No").gameObject.SetActive(true);
        if (startGame.transform.Find("Game_Logo").gameObject.activeSelf)
        {
            startGame.transform.Find("StartBtn").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Resets the popup the same way as Exit, puts Ok back where Continue moved it, then has menu
    /// switch to the cash shop.
    /// </summary>
    public void Charge()
    {
        popUp.SetActive(false);
        popUp.transform.Find("Ok").gameObject.SetActive(false);
        popUp.transform.Find("Charge").gameObject.SetActive(false);
        popUp.transform.Find("Yes").gameObject.SetActive(true);
        popUp.transform.Find("No").gameObject.SetActive(true);
        RectTransform ok = popUp.transform.Find("Ok").GetComponent<RectTransform>();
        ok.localPosition = new Vector3(-0.0001220703f, -2, 0);
        menu.ReturnBtn(); //PopBtn -> FixedBtn
        menu.CashBuyBtn();
    }

    //아이템 버튼을 클릭하면 팝업창 온
    public void ItemClicked(int num)
    {
        // Records a pending item upgrade. A maxed item (selBtn sprite) only logs and opens no
        // popup, but its price is still set.
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        numTemp = num;
        group = 2;
        itembtnTemp = itemBtn[num];
        // int.Parse throws FormatException if coinText does not hold an integer.
        coin = int.Parse(coinText.text);

        if (itemBtn[num].GetComponent<Image>().sprite == selBtn)
        {
            Debug.Log("최대 레벨 입니다.");
        }
        else
        {
            popUp.SetActive(true);
            if(numTemp == 0)
            {
                popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageCanBuy");
            }
            else
            {
                popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageCanLevelUp");
            }
        }
        // Item 0 has a fixed price. The others use the current itemLevelSum, set by the item*Log
        // restore or the last upgrade.
        switch (num)
        {
            case 0:
                price = 7000;
                break;
            case 1:
                price = itemLevelSum1;
                break;
            case 2:
                price = itemLevelSum2;
                break;
            case 3:
                price = itemLevelSum3;
                break;
            case 4:
                price = itemLevelSum4;
                break;
            case 5:
                price = itemLevelSum5;
                break;
            case 6:
                price = itemLevelSum6;
                break;
        }
    }
    /// <summary>
    /// Records a pending cash product. Owned products only log. Every price is 0, so Continue's
    /// balance check never blocks these, and coinPrice is set only for products 2 to 6.
    /// </summary>
    public void CashClicked(int num)
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        numTemp = num;
        group = 1;
        cashbtnTemp = cashBtn[num];
        coin = int.Parse(coinText.text);

        if (cashBtn[num].GetComponent<Image>().sprite == selBtn)
        {
            Debug.Log("이미 구매한 상품입니다.");
        }
        else
        {
            popUp.SetActive(true);
            popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageCanBuy");
        }
        switch (num)
        {
            case 0:
                price = 0;
                break;
            case 1:
                price = 0;
                break;
            case 2:
                price = 0;
                coinPrice = 500;
                break;
            case 3:
                price = 0;
                coinPrice = 2800;
                break;
            case 4:
                price = 0;
                coinPrice = 6000;
                break;
            case 5:
                price = 0;
                coinPrice = 13000;
                break;
            case 6:
                price = 0;
                coinPrice = 37000;
                break;
        }
    }
    /// <summary>
    /// An owned character is equipped at once without a popup: the old selection is greyed, the new
    /// one tinted and saved as in use. An unowned one opens the purchase popup.
    /// </summary>
    public void ButtonClicked(int num)
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        numTemp = num;
        group = 0;
        btnTemp = chaBtn[num];
        coin = int.Parse(coinText.text);
        if (btnTemp.GetComponent<Image>().sprite == selBtn)
        {
            btnTemp2.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            btnTemp.GetComponent<Image>().color = new Color(1, 1, 0, 1);
            btnTemp2 = btnTemp;
            key.SavePlayCharacter(numTemp);
        }
        else
        {
            popUp.SetActive(true);
            popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageCanBuyCha");
        }
        // Character prices rise in tiers: index 0 is free, then 500, 700, 1000, 1300, 1600, 2000
        // and 2400.
        switch (num)
        {
            case 0:
                price = 0;
                break;
            case 1:
                price = 500;
                break;
            case 2:
                price = 500;
                break;
            case 3:
                price = 700;
                break;
            case 4:
                price = 700;
                break;
            case 5:
                price = 1000;
                break;
            case 6:
                price = 1000;
                break;
            case 7:
                price = 1000;
                break;
            case 8:
                price = 1300;
                break;
            case 9:
                price = 1300;
                break;
            case 10:
                price = 1300;
                break;
            case 11:
                price = 1600;
                break;
            case 12:
                price = 1600;
                break;
            case 13:
                price = 1600;
                break;
            case 14:
                price = 2000;
                break;
            case 15:
                price = 2000;
                break;
            case 16:
                price = 2000;
                break;
            case 17:
                price = 2400;
                break;
            case 18:
                price = 2400;
                break;
            case 19:
                price = 2400;
                break;
        }
    }
    /// <summary>
    /// Pet version of ButtonClicked: an owned pet is equipped directly, otherwise the purchase
    /// popup opens.
    /// </summary>
    public void PetClicked(int num)
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        numTemp = num;
        group = 3;
        petbtnTemp = petBtn[num];
        coin = int.Parse(coinText.text);

        if (petbtnTemp.GetComponent<Image>().sprite == selBtn)
        {
            petbtnTemp2.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            petbtnTemp.GetComponent<Image>().color = new Color(1, 1, 0, 1);
            petbtnTemp2 = petbtnTemp;
            key.SavePlayPet(numTemp);
        }
        else
        {
            popUp.SetActive(true);
            popUp.GetComponentInChildren<Text>().text = LanguageMng.Instance.GetLanguangString("popUpMessageCanBuyPet");
        }

        // Pet prices: index 0 is free, then pairs at 800, 1000, 1200, 1500 and 1700.
        switch (num)
        {
            case 0:
                price = 0;
                break;
            case 1:
                price = 800;
                break;
            case 2:
                price = 800;
                break;
            case 3:
                price = 1000;
                break;
            case 4:
                price = 1000;
                break;
            case 5:
                price = 1200;
                break;
            case 6:
                price = 1200;
                break;
            case 7:
                price = 1500;
                break;
            case 8:
                price = 1500;
                break;
            case 9:
                price = 1700;
                break;
            case 10:
                price = 1700;
                break;
        }
    }
}
