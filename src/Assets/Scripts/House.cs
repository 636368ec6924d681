/*
 * Runs the delivery order loop. noticePopup shows a random customer and the pet-specific menu
 * being ordered. SelectHouse then activates one of five house targets, and Update scrolls that
 * house left while the take animation tracks it on screen. Each house is settled once: by TakeBox
 * when a box arrives, by MenuEnd when it scrolls away untaken, or by AutoDeliveryMenuEnd in auto
 * mode. The take flag blocks a second settlement, and order marks that a house is active.
 * AutoDeliveryStatus and AutoDeliveryMenuEnd2 switch the fast auto-delivery mode on and off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class House : MonoBehaviour
{
    public StageSelect stageSelect;
    public Key key;
    public DistanceMachine disMachine;
    public Menu menu;
    public Player player;
    public Pet pet;
    public GameObject magnet;
    public GameObject shield;
    public GameObject[] houseTarget;
    public GameObject[] bgCover;

    public GameObject bestEffectPrefab;

    public Text bestDeliveryText;
    public Text deliveryText;

    public SkeletonGraphic noticeAni;
    public SkeletonGraphic takeAni;
    public SkeletonGraphic takeAni2;
    public SkeletonGraphic orderAni;
    public GameObject autoDeliveryEfc;
    public GameObject orderDistance;

    Vector3 posTemp;

    public bool order;
    public int deliveryOk;
    public int deliveryBest;
    int houseNum;
    public int menuTemp;
    int noticeNum1;
    int personTemp;
    int autoDeliveryCheck;
    public int noticeNum2;
    public int menuCheck;
    public int menuFirst;
    bool take;
    bool autoDelivery;

    public bool effectUse=true;

    public int achievement_DeliveryOkCount;
    public int achievement_DeliveryfailCount;
    public int stageDeliverySum1;
    public int stageDeliverySum2;
    public int stageDeliverySum3;

    Vector3 takePos;
    Vector3 takePos2;

    void Start()
    {
        // posTemp is the spawn position a house is sent back to on reset. SelectHouse replaces it
        // with the chosen house's own position before any reset can use it.
        posTemp = houseTarget[0].transform.position;
    }

    public void SelectHouse()
    {
        orderAni.gameObject.SetActive(false);
        orderDistance.SetActive(false);
        noticeAni.gameObject.SetActive(false);

        // Integer Random.Range excludes the maximum, so houseNum is 0 to 4 and houseTarget needs
        // at least five entries. The animation suffix is stage minus one, so stage 2 plays
        // "idle1".
        houseNum = Random.Range(0, 5);
        posTemp = houseTarget[houseNum].transform.position;
        houseTarget[houseNum].SetActive(true);
        houseTarget[houseNum].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle" + (stageSelect.stage - 1), true);
        takeAni.gameObject.SetActive(true);
        // Shows the food for the current order, built from the pet number and menuCheck; pet 2
        // with menuCheck 3 gives "2_food_3".
        takeAni.AnimationState.SetAnimation(0, pet.petNum+"_food_" + menuCheck, false);
        // Copies the customer picked in noticePopup, so the later success or fail animation shows
        // the same customer even if another notice rerolls noticeNum1.
        personTemp = noticeNum1;
        order = true;
    }

    public void noticeDistance(int orderMeter)
    {
        orderDistance.GetComponent<Text>().text = orderMeter + "M";
    }

    public void noticePopup()
    {
        // Customer index 0 to 9.
        noticeNum1 = Random.Range(0, 10);
        SoundMgr.inst.ShotSound(8);

        // Only on the first notice does menuCheck take noticeNum2 directly. After that it is
        // refreshed only when a house resets, so the menu being judged never changes while a house
        // is on screen.
        if(menuFirst==0)
        {
            menuCheck = noticeNum2;
            menuFirst = 1;
        }

        orderAni.gameObject.SetActive(true);
        orderAni.AnimationState.SetAnimation(0, pet.petNum+"_idle_" + noticeNum2, false);
        orderDistance.SetActive(true);
        noticeAni.gameObject.SetActive(true);

        // Stage 2 with customer 7 gives "idle_2_7".
        noticeAni.AnimationState.SetAnimation(0, "idle_" + stageSelect.stage + "_" + noticeNum1, false);
    }

    void Update()
    {
        if (order == true) //주문 테이블이 나타난 이후
        {
            // Moves 5 units per scaled second, so the fourfold time scale of auto mode also moves
            // houses four times faster.
            houseTarget[houseNum].transform.Translate(-Vector2.right * 5 * Time.deltaTime);
            // Converts the house's world position to screen pixels and offsets it 50 right and 55
            // up, so the UI take animation sits on the house.
            takePos = Camera.main.WorldToScreenPoint(houseTarget[houseNum].transform.position);
            takePos.y += 55;
            takePos.x +=50;
            takeAni.transform.position = takePos;

            // While take is false a house is settled once: in auto mode when x drops below 2,
            // otherwise as a failure below -10. Both paths set take to true at once, so neither
            // fires again on later frames.
            if (autoDelivery == true && houseTarget[houseNum].transform.position.x < 2 && take == false)
            {
                AutoDeliveryMenuEnd();
            }
            else if (houseTarget[houseNum].transform.position.x < -10 && take == false)
            { // 화면 벗어나면 오더 초기화, 
                StartCoroutine(MenuEnd());
            }                                

            // Below -12 the house is reset whatever its outcome. The collider is re-enabled
            // because TakeBox turns it off, and the next order's menu is copied from noticeNum2.
            if (houseTarget[houseNum].transform.position.x < -12)
            {   // 초기화 부분

                houseTarget[houseNum].GetComponent<BoxCollider2D>().enabled = true;
                houseTarget[houseNum].transform.position = posTemp;
                houseTarget[houseNum].SetActive(false);
                takeAni.gameObject.SetActive(false);
                take = false;
                order = false;
                                
                menuCheck = noticeNum2;
                menuTemp = noticeNum2;
            }
        }
    }

    /// <summary>
    /// Plays the failure for an untaken house. takeAni2 keeps its own x but takes the last tracked
    /// y, hides after 1.5 s, and take returns to false 1 s later; both waits use scaled time.
    /// </summary>
    IEnumerator MenuEnd()
    {   
        take = true;
        takeAni.gameObject.SetActive(false);
        takePos.x = takeAni2.transform.position.x;
        takeAni2.transform.position = takePos;
        takeAni2.gameObject.SetActive(true);
        SoundMgr.inst.ShotSound(7);

        takeAni2.AnimationState.SetAnimation(0, "fail_"+stageSelect.stage+"_"+personTemp, false);
        player.FailEffect();

        yield return new WaitForSeconds(1.5f);

        takeAni2.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        take = false;
    }

    /// <summary>
    /// Settles a house automatically as a success: it adds to deliveryOk and the saved achievement
    /// total and gives one coin. Unlike TakeBox it skips the stage sums, the best check and the
    /// bonus charge.
    /// </summary>
    public void AutoDeliveryMenuEnd()
    {
        SoundMgr.inst.ShotSound(6);

        takeAni.AnimationState.SetAnimation(0, "success_"+stageSelect.stage+"_"+personTemp, false);
        take = true;
        deliveryOk++;

        achievement_DeliveryOkCount++;
        PlayerPrefs.SetInt("achievement_DeliveryOkCount", achievement_DeliveryOkCount);
        PlayerPrefs.Save();

        deliveryText.text = deliveryOk.ToString();

        // Compares against the running deliveryOk total, not a count of auto deliveries: with
        // deliveryOk at 3 and autoDeliveryCheck 10, auto mode ends on the seventh auto delivery.
        if (autoDeliveryCheck == deliveryOk)
        {
            AutoDeliveryMenuEnd2();
        }

        player.CoinAdd(1);
    }

    /// <summary>
    /// Undoes AutoDeliveryStatus: time scale back to 1, the 10000 hp removed, effects hidden,
    /// control returned, btnCode set from 4 to 3. It then reloads item slot 1 and starts clearing
    /// covers and meteors.
    /// </summary>
    public void AutoDeliveryMenuEnd2()
    {
        key.LoadItem1();

        autoDelivery = false;

        Time.timeScale = 1;
        player.player_hp -= 10000;

       

        autoDeliveryEfc.SetActive(false);
        magnet.SetActive(false);
        shield.SetActive(false);

        player.control = true;
        menu.btnCode = 3;
        SoundMgr.inst.ShotSound(13);

        StartCoroutine(BgCoverOut());
        StartCoroutine(AutoDeliveryEnemyErase());
    }

    /// <summary>
    /// Polls once per scaled second; if any cover has passed x -10, all covers are hidden. The loop
    /// stops when bgCover[9] is inactive, so the array needs at least ten entries, or when auto
    /// mode has started again.
    /// </summary>
    IEnumerator BgCoverOut()
    {
        while (true)
        {
            for (int i = 0; i < bgCover.Length; i++)
            {
                if (bgCover[i].transform.position.x < -10)
                {
                    for (int f = 0; f < bgCover.Length; f++)
                    {
                        bgCover[f].SetActive(false);
                    }
                }
            }

            if ((bgCover[9].activeSelf == false) || (autoDelivery == true))
            {
                break;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    IEnumerator AutoDeliveryEnemyErase()
    {
        // On three consecutive frames, kills every active object tagged "Meteor" through its
        // Meteor component.
        for (int i = 0; i < 3; i++)
        {
            GameObject[] inMonster = GameObject.FindGameObjectsWithTag("Meteor");          
            foreach (GameObject monster in inMonster)
            {
                if (monster.activeSelf)
                {
                    monster.GetComponent<Meteor>().MonsterDie();
                }
            }
            yield return 0;
        }
    }

    public void TakeBox(int menuValue)
    {
        // Menu value 6 stands for whatever is ordered, so it always matches menuCheck.
        if(menuValue==6)
        {
            menuValue = menuCheck;
        }

        // The house plays its receive animation, then loops its idle again.
        houseTarget[houseNum].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "get"+(stageSelect.stage-1), false);
        houseTarget[houseNum].GetComponent<SkeletonAnimation>().state.AddAnimation(0, "idle"+(stageSelect.stage-1), true, 0f);

        // In auto mode a box only triggers the animation; AutoDeliveryMenuEnd settles the house
        // instead.
        if (autoDelivery == false)
        {
            if (menuCheck == menuValue)
            {
                SoundMgr.inst.ShotSound(6);

                takeAni.AnimationState.SetAnimation(0, "success_"+stageSelect.stage+"_"+personTemp, false);
                take = true;
                deliveryOk++;
                deliveryText.text = deliveryOk.ToString();

                // Only stages 1 to 3 have a per-stage counter; other stage values skip it.
                if (stageSelect.stage == 1)
                {
                    stageDeliverySum1++;
                }
                else if (stageSelect.stage == 2)
                {
                    stageDeliverySum2++;
                }
                else if (stageSelect.stage == 3)
                {
                    stageDeliverySum3++;
                }

                achievement_DeliveryOkCount++;
                PlayerPrefs.SetInt("achievement_DeliveryOkCount", achievement_DeliveryOkCount);
                PlayerPrefs.Save();

                // deliveryBest changes only in SaveBestDelivery, so every success above the stored
                // best refreshes the display. BestEffect still plays at most once while effectUse
                // stays false.
                if (deliveryBest<deliveryOk)
                {
                    bestDeliveryText.text = deliveryOk.ToString();
                    BestEffect();
                }
                    player.BonusCharge();
                 player.CoinAdd(1);

            }
            else
            {
                SoundMgr.inst.ShotSound(7);


                takeAni.AnimationState.SetAnimation(0, "fail_"+stageSelect.stage+"_"+personTemp, false);

                achievement_DeliveryfailCount++;
                PlayerPrefs.SetInt("achievement_DeliveryfailCount", achievement_DeliveryfailCount);
                PlayerPrefs.Save();

                player.FailEffect();
                // Marking the failed house as taken stops Update from also running MenuEnd for it.
                take = true;
            }

            // With its collider off, a house takes only one box until Update or HouseOut resets
            // it.
            houseTarget[houseNum].GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Resets the current house at once and hides the order UI, like Update's below -12 branch but
    /// leaving menuTemp unchanged.
    /// </summary>
    public void HouseOut()
    {
        houseTarget[houseNum].transform.position = posTemp;
        orderAni.gameObject.SetActive(false);
        orderDistance.SetActive(false);
        noticeAni.gameObject.SetActive(false);
        houseTarget[houseNum].GetComponent<BoxCollider2D>().enabled = true;
        houseTarget[houseNum].SetActive(false);
        takeAni.gameObject.SetActive(false);
        take = false;
        order = false;
        menuCheck = noticeNum2;
    }

    public void SaveBestDelivery()
    {
        // Persists under "SaveDelivery" only when beaten; Key.LoadDelivery reads this key back
        // into LoadDelivery.
        if (deliveryBest < deliveryOk)
        {
            PlayerPrefs.SetInt("SaveDelivery", deliveryOk);
            PlayerPrefs.Save();
            deliveryBest = deliveryOk;
        }
    }
    public void LoadDelivery(int deliveryValue)
    {
        deliveryBest = deliveryValue;
        bestDeliveryText.text = deliveryValue.ToString();
        // Missing keys read as 0.
        achievement_DeliveryOkCount = PlayerPrefs.GetInt("achievement_DeliveryOkCount");
        achievement_DeliveryfailCount= PlayerPrefs.GetInt("achievement_DeliveryfailCount");

        stageDeliverySum1 = PlayerPrefs.GetInt("StageDeliverySum1");
        stageDeliverySum2 = PlayerPrefs.GetInt("StageDeliverySum2");
        stageDeliverySum3 = PlayerPrefs.GetInt("StageDeliverySum3");
        menu.StageStatus();
    }

    /// <summary>
    /// Enters auto mode: the player is placed at (-5, 1.25) without control and time runs four
    /// times faster. The player gains 10000 hp and the shield is set to 10000. autoDeliveryCheck
    /// stores the deliveryOk total at which AutoDeliveryMenuEnd2 runs.
    /// </summary>
    public void AutoDeliveryStatus(int autoDeliveryValue)
    {

        menu.AutoDeliveryDefault();
        menu.btnCode = 4;
        player.transform.position = new Vector3(-5, 1.25f, 0);
        player.control = false;

        disMachine.OrderMeterNum(5, 5);
        autoDelivery = true;
        autoDeliveryCheck = autoDeliveryValue;
        Time.timeScale = 4.0f;
        player.player_hp += 10000;

        autoDeliveryEfc.SetActive(true);
        magnet.SetActive(true);
        shield.SetActive(true);
        shield.GetComponent<Shield>().shieldHP = 10000;

        //Bg 쿼드들 캐릭터 뒤로 옮겨주기
        for (int i = 0; i < bgCover.Length; i++)
        {
            bgCover[i].SetActive(true);           
        }

        SoundMgr.inst.ShotSound(13);
    }

    void BestEffect()
    {
        if(effectUse==true)
        {
        SoundMgr.inst.ShotSound(11);
        // Spawned at the prefab's own position and destroyed after 1.5 s. effectUse turns false,
        // so later calls do nothing until it is set true again.
        GameObject prefab = Instantiate(bestEffectPrefab, bestEffectPrefab.transform.position, Quaternion.identity);
        prefab.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle2", false);
        Destroy(prefab,1.5f);
        effectUse=false;
        }
    }
}
