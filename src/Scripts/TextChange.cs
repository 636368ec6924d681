/*
 * Fills the game's UI labels with localized strings and adjusts the title image, banner images and
 * label fonts to the chosen language. Start runs once and pulls each label's text from
 * LanguageMng.Instance by a fixed key. LangCode stores a language code and swaps the title sprite;
 * code 0 also swaps banner sprites, and codes 2 and above also switch every listed label to one
 * shared font. The stored langCode is shared state: the four Banner methods read it at click time
 * to choose which store page to open after playing the confirm sound. Every UI piece is a public
 * field assigned in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour, so it must be attached to a GameObject in a scene. Unity then calls Start once
/// before the first frame update. LangCode and the Banner methods take no sender argument and have
/// no other callers here, so they suit UI events such as button clicks or a language selector.
/// </summary>
public class TextChange : MonoBehaviour {

    /// <summary>
    /// These labels cover the title, diary, popup, result, pause, continue, quit, update and reward
    /// box screens. Start and LangCode dereference each one without a null check. An unassigned
    /// reference throws NullReferenceException at its line, and every assignment after it in that
    /// method is skipped.
    /// </summary>
    public Text quiteMoreGames;
    public Text diaryIndex;
    public Text diary;
    public Text autoDelivery1;
    public Text autoDelivery2;
    public Text autoDelivery3;
    public Text popUpIndex;
    public Text rewardName;
    public Text rewardMessage;
    public Text titleWarning;
    public Text inGameBest;
    public Text inGameBestRecord;
    public Text result;
    public Text resultScore;
    public Text resultDelivery;
    public Text resultDistance;
    public Text resultDestroy;
    public Text resultFreeCoin;
    public Text resultBestRecordIndex;
    public Text resultBestRecordOk;
    public Text inGamePause;
    public Text inGamePauseContinue;
    public Text inGamePauseExit;
    public Text continuePlayIndex;
    public Text continuePlayMovie;
    public Text continuePlayCoin;
    public Text pictoBanner;
    public Text popUpYes;
    public Text popUpNo;
    public Text popUpOk;
    public Text popUpcharge;
    public Text quiteYes;
    public Text quiteNo;
    public Text updateOk;
    public Text rewaedBoxOk;
    //캐릭터샵
    public Text chaShopIndex;
    /// <summary>
    /// Name labels for characters 00 through 19. The two-digit number in each field matches the
    /// number in the key Start reads for it; for example, cha07Name is filled from key Cha07_Name.
    /// Adding a character takes a new field here, a font line in LangCode and a text line in Start.
    /// </summary>
    public Text cha00Name;
    public Text cha01Name;
    public Text cha02Name;
    public Text cha03Name;
    public Text cha04Name;
    public Text cha05Name;
    public Text cha06Name;
    public Text cha07Name;
    public Text cha08Name;
    public Text cha09Name;
    public Text cha10Name;
    public Text cha11Name;
    public Text cha12Name;
    public Text cha13Name;
    public Text cha14Name;
    public Text cha15Name;
    public Text cha16Name;
    public Text cha17Name;
    public Text cha18Name;
    public Text cha19Name;
    /// <summary>
    /// Profile labels for characters 00 through 19, filled from keys of the form ChaNN_Profile.
    /// </summary>
    public Text cha00Profile;
    public Text cha01Profile;
    public Text cha02Profile;
    public Text cha03Profile;
    public Text cha04Profile;
    public Text cha05Profile;
    public Text cha06Profile;
    public Text cha07Profile;
    public Text cha08Profile;
    public Text cha09Profile;
    public Text cha10Profile;
    public Text cha11Profile;
    public Text cha12Profile;
    public Text cha13Profile;
    public Text cha14Profile;
    public Text cha15Profile;
    public Text cha16Profile;
    public Text cha17Profile;
    public Text cha18Profile;
    public Text cha19Profile;
    /// <summary>
    /// Mission labels for characters 00 through 19, filled from keys of the form ChaNN_Mission.
    /// </summary>
    public Text cha00Mission;
    public Text cha01Mission;
    public Text cha02Mission;
    public Text cha03Mission;
    public Text cha04Mission;
    public Text cha05Mission;
    public Text cha06Mission;
    public Text cha07Mission;
    public Text cha08Mission;
    public Text cha09Mission;
    public Text cha10Mission;
    public Text cha11Mission;
    public Text cha12Mission;
    public Text cha13Mission;
    public Text cha14Mission;
    public Text cha15Mission;
    public Text cha16Mission;
    public Text cha17Mission;
    public Text cha18Mission;
    public Text cha19Mission;
    //펫샵
    public Text petShopIndex;
    /// <summary>
    /// Pet labels run from 00 through 10, with name, profile and mission labels for each. Start
    /// reads them from keys PetNN_Name, PetNN_Profile and PetNN_Mission.
    /// </summary>
    public Text pet00Name;
    public Text pet01Name;
    public Text pet02Name;
    public Text pet03Name;
    public Text pet04Name;
    public Text pet05Name;
    public Text pet06Name;
    public Text pet07Name;
    public Text pet08Name;
    public Text pet09Name;
    public Text pet10Name;
    public Text pet00Profile;
    public Text pet01Profile;
    public Text pet02Profile;
    public Text pet03Profile;
    public Text pet04Profile;
    public Text pet05Profile;
    public Text pet06Profile;
    public Text pet07Profile;
    public Text pet08Profile;
    public Text pet09Profile;
    public Text pet10Profile;
    public Text pet00Mission;
    public Text pet01Mission;
    public Text pet02Mission;
    public Text pet03Mission;
    public Text pet04Mission;
    public Text pet05Mission;
    public Text pet06Mission;
    public Text pet07Mission;
    public Text pet08Mission;
    public Text pet09Mission;
    public Text pet10Mission;
    //워크샵
    public Text workShopIndex;
    /// <summary>
    /// Work shop entries run from 00 through 06 and have only name and profile labels, with no
    /// mission label. They are filled from WorkNN_Name and WorkNN_Profile.
    /// </summary>
    public Text work00Name;
    public Text work01Name;
    public Text work02Name;
    public Text work03Name;
    public Text work04Name;
    public Text work05Name;
    public Text work06Name;
    public Text work00Profile;
    public Text work01Profile;
    public Text work02Profile;
    public Text work03Profile;
    public Text work04Profile;
    public Text work05Profile;
    public Text work06Profile;
    //캐쉬샵
    public Text cashShopIndex;
    /// <summary>
    /// Cash shop entries run from 00 through 06, each with a name, profile and price label.
    /// </summary>
    public Text cash00Name;
    public Text cash01Name;
    public Text cash02Name;
    public Text cash03Name;
    public Text cash04Name;
    public Text cash05Name;
    public Text cash06Name;
    public Text cash00Profile;
    public Text cash01Profile;
    public Text cash02Profile;
    public Text cash03Profile;
    public Text cash04Profile;
    public Text cash05Profile;
    public Text cash06Profile;
    /// <summary>
    /// Price labels are filled from the language table like any other string. The price shown is
    /// whatever text key CashNN_Price holds for the current language; this class computes no
    /// number.
    /// </summary>
    public Text cash00Price;
    public Text cash01Price;
    public Text cash02Price;
    public Text cash03Price;
    public Text cash04Price;
    public Text cash05Price;
    public Text cash06Price;

    /// <summary>
    /// LangCode indexes this array directly with langCode in every branch, so it needs at least
    /// langCode + 1 sprites. For example, langCode 3 reads titleImage[3], which needs four entries
    /// or throws IndexOutOfRangeException.
    /// </summary>
    public Sprite [] titleImage;
    /// <summary>
    /// Receives the selected title sprite in every branch of LangCode.
    /// </summary>
    public Image titleBase;

    public Animator title;

    public Sprite[] bannerGlobal;//글로벌 배너
    /// <summary>
    /// Only LangCode with value 0 reads this array, and it reads entries 0, 1 and 2, so the array
    /// needs at least three sprites.
    /// </summary>
    public Sprite[] bannerKr;//한국 배너
    /// <summary>
    /// LangCode with value 0 writes slots 0, 1 and 3. The array therefore needs at least four Image
    /// references when that code is chosen.
    /// </summary>
    public Image[] bammerBase;

    //0은 한국,1은 영어,2은 동아,3은 유럽아시아태평양
    public int langCode;


    /// <summary>
    /// The single font that LangCode assigns to every listed label for language codes 2 and above.
    /// </summary>
    public Font otherLang;

    /// <summary>
    /// Stores the code, then picks one of three branches: 0, exactly 1, or 2 and above. A negative
    /// value matches no branch, so it is stored but changes no sprite or font. The Banner methods
    /// still treat it as non-zero. Calling this method never rewrites any label's text; Start alone
    /// does that.
    /// </summary>
    public void LangCode(int langValue)
    {
        // Assigned before the branches so the later checks on langCode see the new value. The
        // Banner methods read this field at click time, so a later click follows the most recent
        // call.
        langCode = langValue;

        if(langValue == 0)
        {
            // With code 0 this reads titleImage[0]. The three lines below copy bannerKr entries 0,
            // 1 and 2 into bammerBase slots 0, 1 and 3. Slot 2 keeps whatever sprite it already
            // had.
            titleBase.sprite = titleImage[langCode];
            //배너 변환
            bammerBase[0].sprite = bannerKr[0];
            bammerBase[1].sprite = bannerKr[1];
            bammerBase[3].sprite = bannerKr[2];
        }
        else if(langCode ==1)
        {
            // Code 1 swaps only the title sprite. Banner sprites and label fonts keep their
            // current values, so a label switched to otherLang by an earlier call with code 2 or
            // more stays in that font.
            titleBase.sprite = titleImage[langCode];
        }
        else if(langCode >= 2)
        {
            // Every code from 2 upward shares this branch. For example, code 3 shows
            // titleImage[3], and the font swap below is the same for 2 and 3.
            titleBase.sprite = titleImage[langCode];

            // Each assignment points the label at the shared otherLang asset. Nothing in this
            // class sets the fonts back, so they stay switched until the scene reloads.
            diaryIndex.font = otherLang;
            diary.font = otherLang;
            autoDelivery1.font = otherLang;
            autoDelivery2.font = otherLang;
            autoDelivery3.font = otherLang;
            popUpIndex.font = otherLang;
            rewardName.font = otherLang;
            rewardMessage.font = otherLang;
            titleWarning.font = otherLang;
            inGameBest.font = otherLang;
            inGameBestRecord.font = otherLang;
            result.font = otherLang;
            resultScore.font = otherLang;
            resultDelivery.font = otherLang;
            resultDistance.font = otherLang;
            resultDestroy.font = otherLang;
            resultFreeCoin.font = otherLang;
            resultBestRecordIndex.font = otherLang;
            resultBestRecordOk.font = otherLang;
            inGamePause.font = otherLang;
            inGamePauseContinue.font = otherLang;
            inGamePauseExit.font = otherLang;
            continuePlayIndex.font = otherLang;
            continuePlayMovie.font = otherLang;
            continuePlayCoin.font = otherLang;
            pictoBanner.font = otherLang;
            popUpYes.font = otherLang;
            popUpNo.font = otherLang;
            popUpOk.font = otherLang;
            popUpcharge.font = otherLang;
            quiteYes.font = otherLang;
            quiteNo.font = otherLang;
            // quiteMoreGames gets the same font here; Start fills its text with the pictoBanner
            // string.
            quiteMoreGames.font = otherLang;
            updateOk.font = otherLang;
            rewaedBoxOk.font = otherLang;
            //캐릭터샵
            chaShopIndex.font = otherLang;
            // The character block repeats the field order: 20 names, 20 profiles, then 20
            // missions. A label left out of this list keeps its inspector font under codes 2 and
            // above.
            cha00Name.font = otherLang;
            cha01Name.font = otherLang;
            cha02Name.font = otherLang;
            cha03Name.font = otherLang;
            cha04Name.font = otherLang;
            cha05Name.font = otherLang;
            cha06Name.font = otherLang;
            cha07Name.font = otherLang;
            cha08Name.font = otherLang;
            cha09Name.font = otherLang;
            cha10Name.font = otherLang;
            cha11Name.font = otherLang;
            cha12Name.font = otherLang;
            cha13Name.font = otherLang;
            cha14Name.font = otherLang;
            cha15Name.font = otherLang;
            cha16Name.font = otherLang;
            cha17Name.font = otherLang;
            cha18Name.font = otherLang;
            cha19Name.font = otherLang;
            cha00Profile.font = otherLang;
            cha01Profile.font = otherLang;
            cha02Profile.font = otherLang;
            cha03Profile.font = otherLang;
            cha04Profile.font = otherLang;
            cha05Profile.font = otherLang;
            cha06Profile.font = otherLang;
            cha07Profile.font = otherLang;
            cha08Profile.font = otherLang;
            cha09Profile.font = otherLang;
            cha10Profile.font = otherLang;
            cha11Profile.font = otherLang;
            cha12Profile.font = otherLang;
            cha13Profile.font = otherLang;
            cha14Profile.font = otherLang;
            cha15Profile.font = otherLang;
            cha16Profile.font = otherLang;
            cha17Profile.font = otherLang;
            cha18Profile.font = otherLang;
            cha19Profile.font = otherLang;
            cha00Mission.font = otherLang;
            cha01Mission.font = otherLang;
            cha02Mission.font = otherLang;
            cha03Mission.font = otherLang;
            cha04Mission.font = otherLang;
            cha05Mission.font = otherLang;
            cha06Mission.font = otherLang;
            cha07Mission.font = otherLang;
            cha08Mission.font = otherLang;
            cha09Mission.font = otherLang;
            cha10Mission.font = otherLang;
            cha11Mission.font = otherLang;
            cha12Mission.font = otherLang;
            cha13Mission.font = otherLang;
            cha14Mission.font = otherLang;
            cha15Mission.font = otherLang;
            cha16Mission.font = otherLang;
            cha17Mission.font = otherLang;
            cha18Mission.font = otherLang;
            cha19Mission.font = otherLang;
            //펫샵
            petShopIndex.font = otherLang;
            // The pet block switches 11 names, 11 profiles and 11 missions, numbered 00 through
            // 10.
            pet00Name.font = otherLang;
            pet01Name.font = otherLang;
            pet02Name.font = otherLang;
            pet03Name.font = otherLang;
            pet04Name.font = otherLang;
            pet05Name.font = otherLang;
            pet06Name.font = otherLang;
            pet07Name.font = otherLang;
            pet08Name.font = otherLang;
            pet09Name.font = otherLang;
            pet10Name.font = otherLang;
            pet00Profile.font = otherLang;
            pet01Profile.font = otherLang;
            pet02Profile.font = otherLang;
            pet03Profile.font = otherLang;
            pet04Profile.font = otherLang;
            pet05Profile.font = otherLang;
            pet06Profile.font = otherLang;
            pet07Profile.font = otherLang;
            pet08Profile.font = otherLang;
            pet09Profile.font = otherLang;
            pet10Profile.font = otherLang;
            pet00Mission.font = otherLang;
            pet01Mission.font = otherLang;
            pet02Mission.font = otherLang;
            pet03Mission.font = otherLang;
            pet04Mission.font = otherLang;
            pet05Mission.font = otherLang;
            pet06Mission.font = otherLang;
            pet07Mission.font = otherLang;
            pet08Mission.font = otherLang;
            pet09Mission.font = otherLang;
            pet10Mission.font = otherLang;
            //워크샵
            workShopIndex.font = otherLang;
            // The work shop block has names and profiles only, 00 through 06, matching its fields.
            work00Name.font = otherLang;
            work01Name.font = otherLang;
            work02Name.font = otherLang;
            work03Name.font = otherLang;
            work04Name.font = otherLang;
            work05Name.font = otherLang;
            work06Name.font = otherLang;
            work00Profile.font = otherLang;
            work01Profile.font = otherLang;
            work02Profile.font = otherLang;
            work03Profile.font = otherLang;
            work04Profile.font = otherLang;
            work05Profile.font = otherLang;
            work06Profile.font = otherLang;
            //캐쉬샵
            cashShopIndex.font = otherLang;
            // The cash shop block also switches the price labels, so localized price text uses the
            // same font as names and profiles.
            cash00Name.font = otherLang;
            cash01Name.font = otherLang;
            cash02Name.font = otherLang;
            cash03Name.font = otherLang;
            cash04Name.font = otherLang;
            cash05Name.font = otherLang;
            cash06Name.font = otherLang;
            cash00Profile.font = otherLang;
            cash01Profile.font = otherLang;
            cash02Profile.font = otherLang;
            cash03Profile.font = otherLang;
            cash04Profile.font = otherLang;
            cash05Profile.font = otherLang;
            cash06Profile.font = otherLang;
            cash00Price.font = otherLang;
            cash01Price.font = otherLang;
            cash02Price.font = otherLang;
            cash03Price.font = otherLang;
            cash04Price.font = otherLang;
            cash05Price.font = otherLang;
            cash06Price.font = otherLang;

        }
    }

    //배너 클릭
    public void Banner1()
    {
        // Plays the confirm sound before leaving the app. Application.OpenURL hands the address to
        // the platform, which usually opens a store or browser and may send this app to the
        // background. Any langCode other than 0, including a negative one, takes the first
        // address.
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);

        if(langCode != 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.soltato.SG.en.androidgp");

        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvitec.granagem.google.kr");
        }
    }
    /// <summary>
    /// Same pattern as Banner1: confirm sound first, then one of two store addresses chosen by
    /// whether langCode is 0.
    /// </summary>
    public void Banner2()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        if(langCode != 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvitec.dvjump.google.gl");

        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvitec.teamguardian.google.kr");
        }
    }

    /// <summary>
    /// Same pattern as the other Banner methods, except both branches open the same address. The
    /// choice of language code makes no difference to where this button leads.
    /// </summary>
    public void Banner3()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        if (langCode != 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvitec.captainheroes.google.gl");

        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvitec.captainheroes.google.gl");
        }
    }

    /// <summary>
    /// Follows the Banner3 pattern: the confirm sound, then one address that is the same for code 0
    /// and every other code.
    /// </summary>
    public void Banner4()
    {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        if (langCode != 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvitec.knight.google.gl");

        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvitec.knight.google.gl");
        }
    }



    /// <summary>
    /// Sets the text of each listed label once, using the language LanguageMng currently holds; it
    /// does not read langCode. A later LangCode call changes only sprites and fonts, so the text
    /// stays as set here unless Start-like code runs again. Labels such as diary, diaryIndex, the
    /// autoDelivery labels, popUpIndex, rewardName, rewardMessage and continuePlayCoin get no text
    /// here.
    /// </summary>
    void Start() {
     // The key name and the field name differ here: titleWarning reads key titleNotice.
     titleWarning.text = LanguageMng.Instance.GetLanguangString("titleNotice");
     inGameBest.text = LanguageMng.Instance.GetLanguangString("inGameBest");
     inGameBestRecord.text = LanguageMng.Instance.GetLanguangString("inGameBestRecord");
     result.text = LanguageMng.Instance.GetLanguangString("resultIndex");
     resultScore.text = LanguageMng.Instance.GetLanguangString("resultScore");
     resultDelivery.text = LanguageMng.Instance.GetLanguangString("resultDelivery");
     resultDistance.text = LanguageMng.Instance.GetLanguangString("resultDistance");
     resultDestroy.text = LanguageMng.Instance.GetLanguangString("resultDestroy");
     resultFreeCoin.text = LanguageMng.Instance.GetLanguangString("resultFreeCoin");
     resultBestRecordIndex.text = LanguageMng.Instance.GetLanguangString("resultBestRecordIndex");
     resultBestRecordOk.text = LanguageMng.Instance.GetLanguangString("resultBestRecordOk");
     inGamePause.text = LanguageMng.Instance.GetLanguangString("inGamePause");
     inGamePauseContinue.text = LanguageMng.Instance.GetLanguangString("inGamePauseContinue");
     inGamePauseExit.text = LanguageMng.Instance.GetLanguangString("inGamePauseExit");
     continuePlayIndex.text = LanguageMng.Instance.GetLanguangString("continuePlayIndex");
     continuePlayMovie.text = LanguageMng.Instance.GetLanguangString("continuePlayMovie");
     // Key pictoBanner is read twice, here and for quiteMoreGames below. Both labels therefore
     // show the same string.
     pictoBanner.text = LanguageMng.Instance.GetLanguangString("pictoBanner");
     popUpYes.text = LanguageMng.Instance.GetLanguangString("popUpYes");
     popUpNo.text = LanguageMng.Instance.GetLanguangString("popUpNo");
     popUpOk.text = LanguageMng.Instance.GetLanguangString("popUpOk");
     popUpcharge.text = LanguageMng.Instance.GetLanguangString("popUpcharge");
     quiteYes.text = LanguageMng.Instance.GetLanguangString("quiteYes");
     quiteNo.text = LanguageMng.Instance.GetLanguangString("quiteNo");
     // Uses the pictoBanner key, not a key of its own, so changing that entry in the language
     // table changes both labels.
     quiteMoreGames.text = LanguageMng.Instance.GetLanguangString("pictoBanner");
     updateOk.text = LanguageMng.Instance.GetLanguangString("updateOk");
     rewaedBoxOk.text = LanguageMng.Instance.GetLanguangString("rewaedBoxOk");
     //캐릭터샵
     chaShopIndex.text = LanguageMng.Instance.GetLanguangString("ChaShopIndex");
     cha00Name.text = LanguageMng.Instance.GetLanguangString("Cha00_Name");
     cha01Name.text = LanguageMng.Instance.GetLanguangString("Cha01_Name");
     cha02Name.text = LanguageMng.Instance.GetLanguangString("Cha02_Name");
     cha03Name.text = LanguageMng.Instance.GetLanguangString("Cha03_Name");
     cha04Name.text = LanguageMng.Instance.GetLanguangString("Cha04_Name");
     cha05Name.text = LanguageMng.Instance.GetLanguangString("Cha05_Name");
     cha06Name.text = LanguageMng.Instance.GetLanguangString("Cha06_Name");
     cha07Name.text = LanguageMng.Instance.GetLanguangString("Cha07_Name");
     cha08Name.text = LanguageMng.Instance.GetLanguangString("Cha08_Name");
     cha09Name.text = LanguageMng.Instance.GetLanguangString("Cha09_Name");
     cha10Name.text = LanguageMng.Instance.GetLanguangString("Cha10_Name");
     cha11Name.text = LanguageMng.Instance.GetLanguangString("Cha11_Name");
     cha12Name.text = LanguageMng.Instance.GetLanguangString("Cha12_Name");
     cha13Name.text = LanguageMng.Instance.GetLanguangString("Cha13_Name");
     cha14Name.text = LanguageMng.Instance.GetLanguangString("Cha14_Name");
     cha15Name.text = LanguageMng.Instance.GetLanguangString("Cha15_Name");
     cha16Name.text = LanguageMng.Instance.GetLanguangString("Cha16_Name");
     cha17Name.text = LanguageMng.Instance.GetLanguangString("Cha17_Name");
     cha18Name.text = LanguageMng.Instance.GetLanguangString("Cha18_Name");
     cha19Name.text = LanguageMng.Instance.GetLanguangString("Cha19_Name");
     cha00Profile.text = LanguageMng.Instance.GetLanguangString("Cha00_Profile");
     cha01Profile.text = LanguageMng.Instance.GetLanguangString("Cha01_Profile");
     cha02Profile.text = LanguageMng.Instance.GetLanguangString("Cha02_Profile");
     cha03Profile.text = LanguageMng.Instance.GetLanguangString("Cha03_Profile");
     cha04Profile.text = LanguageMng.Instance.GetLanguangString("Cha04_Profile");
     cha05Profile.text = LanguageMng.Instance.GetLanguangString("Cha05_Profile");
     cha06Profile.text = LanguageMng.Instance.GetLanguangString("Cha06_Profile");
     cha07Profile.text = LanguageMng.Instance.GetLanguangString("Cha07_Profile");
     cha08Profile.text = LanguageMng.Instance.GetLanguangString("Cha08_Profile");
     cha09Profile.text = LanguageMng.Instance.GetLanguangString("Cha09_Profile");
     cha10Profile.text = LanguageMng.Instance.GetLanguangString("Cha10_Profile");
     cha11Profile.text = LanguageMng.Instance.GetLanguangString("Cha11_Profile");
     cha12Profile.text = LanguageMng.Instance.GetLanguangString("Cha12_Profile");
     cha13Profile.text = LanguageMng.Instance.GetLanguangString("Cha13_Profile");
     cha14Profile.text = LanguageMng.Instance.GetLanguangString("Cha14_Profile");
     cha15Profile.text = LanguageMng.Instance.GetLanguangString("Cha15_Profile");
     cha16Profile.text = LanguageMng.Instance.GetLanguangString("Cha16_Profile");
     cha17Profile.text = LanguageMng.Instance.GetLanguangString("Cha17_Profile");
     cha18Profile.text = LanguageMng.Instance.GetLanguangString("Cha18_Profile");
     cha19Profile.text = LanguageMng.Instance.GetLanguangString("Cha19_Profile");
     cha00Mission.text = LanguageMng.Instance.GetLanguangString("Cha00_Mission");
     cha01Mission.text = LanguageMng.Instance.GetLanguangString("Cha01_Mission");
     cha02Mission.text = LanguageMng.Instance.GetLanguangString("Cha02_Mission");
     cha03Mission.text = LanguageMng.Instance.GetLanguangString("Cha03_Mission");
     cha04Mission.text = LanguageMng.Instance.GetLanguangString("Cha04_Mission");
     cha05Mission.text = LanguageMng.Instance.GetLanguangString("Cha05_Mission");
     cha06Mission.text = LanguageMng.Instance.GetLanguangString("Cha06_Mission");
     cha07Mission.text = LanguageMng.Instance.GetLanguangString("Cha07_Mission");
     cha08Mission.text = LanguageMng.Instance.GetLanguangString("Cha08_Mission");
     cha09Mission.text = LanguageMng.Instance.GetLanguangString("Cha09_Mission");
     cha10Mission.text = LanguageMng.Instance.GetLanguangString("Cha10_Mission");
     cha11Mission.text = LanguageMng.Instance.GetLanguangString("Cha11_Mission");
     cha12Mission.text = LanguageMng.Instance.GetLanguangString("Cha12_Mission");
     cha13Mission.text = LanguageMng.Instance.GetLanguangString("Cha13_Mission");
     cha14Mission.text = LanguageMng.Instance.GetLanguangString("Cha14_Mission");
     cha15Mission.text = LanguageMng.Instance.GetLanguangString("Cha15_Mission");
     cha16Mission.text = LanguageMng.Instance.GetLanguangString("Cha16_Mission");
     cha17Mission.text = LanguageMng.Instance.GetLanguangString("Cha17_Mission");
     cha18Mission.text = LanguageMng.Instance.GetLanguangString("Cha18_Mission");
     cha19Mission.text = LanguageMng.Instance.GetLanguangString("Cha19_Mission");
     //펫샵
     petShopIndex.text = LanguageMng.Instance.GetLanguangString("PetShopIndex");
     pet00Name.text = LanguageMng.Instance.GetLanguangString("Pet00_Name");
     pet01Name.text = LanguageMng.Instance.GetLanguangString("Pet01_Name");
     pet02Name.text = LanguageMng.Instance.GetLanguangString("Pet02_Name");
     pet03Name.text = LanguageMng.Instance.GetLanguangString("Pet03_Name");
     pet04Name.text = LanguageMng.Instance.GetLanguangString("Pet04_Name");
     pet05Name.text = LanguageMng.Instance.GetLanguangString("Pet05_Name");
     pet06Name.text = LanguageMng.Instance.GetLanguangString("Pet06_Name");
     pet07Name.text = LanguageMng.Instance.GetLanguangString("Pet07_Name");
     pet08Name.text = LanguageMng.Instance.GetLanguangString("Pet08_Name");
     pet09Name.text = LanguageMng.Instance.GetLanguangString("Pet09_Name");
     pet10Name.text = LanguageMng.Instance.GetLanguangString("Pet10_Name");
     pet00Profile.text = LanguageMng.Instance.GetLanguangString("Pet00_Profile");
     pet01Profile.text = LanguageMng.Instance.GetLanguangString("Pet01_Profile");
     pet02Profile.text = LanguageMng.Instance.GetLanguangString("Pet02_Profile");
     pet03Profile.text = LanguageMng.Instance.GetLanguangString("Pet03_Profile");
     pet04Profile.text = LanguageMng.Instance.GetLanguangString("Pet04_Profile");
     pet05Profile.text = LanguageMng.Instance.GetLanguangString("Pet05_Profile");
     pet06Profile.text = LanguageMng.Instance.GetLanguangString("Pet06_Profile");
     pet07Profile.text = LanguageMng.Instance.GetLanguangString("Pet07_Profile");
     pet08Profile.text = LanguageMng.Instance.GetLanguangString("Pet08_Profile");
     pet09Profile.text = LanguageMng.Instance.GetLanguangString("Pet09_Profile");
     pet10Profile.text = LanguageMng.Instance.GetLanguangString("Pet10_Profile");
     pet00Mission.text = LanguageMng.Instance.GetLanguangString("Pet00_Mission");
     pet01Mission.text = LanguageMng.Instance.GetLanguangString("Pet01_Mission");
     pet02Mission.text = LanguageMng.Instance.GetLanguangString("Pet02_Mission");
     pet03Mission.text = LanguageMng.Instance.GetLanguangString("Pet03_Mission");
     pet04Mission.text = LanguageMng.Instance.GetLanguangString("Pet04_Mission");
     pet05Mission.text = LanguageMng.Instance.GetLanguangString("Pet05_Mission");
     pet06Mission.text = LanguageMng.Instance.GetLanguangString("Pet06_Mission");
     pet07Mission.text = LanguageMng.Instance.GetLanguangString("Pet07_Mission");
     pet08Mission.text = LanguageMng.Instance.GetLanguangString("Pet08_Mission");
     pet09Mission.text = LanguageMng.Instance.GetLanguangString("Pet09_Mission");
     pet10Mission.text = LanguageMng.Instance.GetLanguangString("Pet10_Mission");
     //워크샵
     workShopIndex.text = LanguageMng.Instance.GetLanguangString("WorkShopIndex");
     work00Name.text = LanguageMng.Instance.GetLanguangString("Work00_Name");
     work01Name.text = LanguageMng.Instance.GetLanguangString("Work01_Name");
     work02Name.text = LanguageMng.Instance.GetLanguangString("Work02_Name");
     work03Name.text = LanguageMng.Instance.GetLanguangString("Work03_Name");
     work04Name.text = LanguageMng.Instance.GetLanguangString("Work04_Name");
     work05Name.text = LanguageMng.Instance.GetLanguangString("Work05_Name");
     work06Name.text = LanguageMng.Instance.GetLanguangString("Work06_Name");
     work00Profile.text = LanguageMng.Instance.GetLanguangString("Work00_Profile");
     work01Profile.text = LanguageMng.Instance.GetLanguangString("Work01_Profile");
     work02Profile.text = LanguageMng.Instance.GetLanguangString("Work02_Profile");
     work03Profile.text = LanguageMng.Instance.GetLanguangString("Work03_Profile");
     work04Profile.text = LanguageMng.Instance.GetLanguangString("Work04_Profile");
     work05Profile.text = LanguageMng.Instance.GetLanguangString("Work05_Profile");
     work06Profile.text = LanguageMng.Instance.GetLanguangString("Work06_Profile");
     //캐쉬샵
     cashShopIndex.text = LanguageMng.Instance.GetLanguangString("CashShopIndex");
     cash00Name.text = LanguageMng.Instance.GetLanguangString("Cash00_Name");
     cash01Name.text = LanguageMng.Instance.GetLanguangString("Cash01_Name");
     cash02Name.text = LanguageMng.Instance.GetLanguangString("Cash02_Name");
     cash03Name.text = LanguageMng.Instance.GetLanguangString("Cash03_Name");
     cash04Name.text = LanguageMng.Instance.GetLanguangString("Cash04_Name");
     cash05Name.text = LanguageMng.Instance.GetLanguangString("Cash05_Name");
     cash06Name.text = LanguageMng.Instance.GetLanguangString("Cash06_Name");
     cash00Profile.text = LanguageMng.Instance.GetLanguangString("Cash00_Profile");
     cash01Profile.text = LanguageMng.Instance.GetLanguangString("Cash01_Profile");
     cash02Profile.text = LanguageMng.Instance.GetLanguangString("Cash02_Profile");
     cash03Profile.text = LanguageMng.Instance.GetLanguangString("Cash03_Profile");
     cash04Profile.text = LanguageMng.Instance.GetLanguangString("Cash04_Profile");
     cash05Profile.text = LanguageMng.Instance.GetLanguangString("Cash05_Profile");
     cash06Profile.text = LanguageMng.Instance.GetLanguangString("Cash06_Profile");
     // Price text comes straight from the language table, so each locale can format its own price
     // string; nothing here parses or converts it.
     cash00Price.text = LanguageMng.Instance.GetLanguangString("Cash00_Price");
     cash01Price.text = LanguageMng.Instance.GetLanguangString("Cash01_Price");
     cash02Price.text = LanguageMng.Instance.GetLanguangString("Cash02_Price");
     cash03Price.text = LanguageMng.Instance.GetLanguangString("Cash03_Price");
     cash04Price.text = LanguageMng.Instance.GetLanguangString("Cash04_Price");
     cash05Price.text = LanguageMng.Instance.GetLanguangString("Cash05_Price");
     cash06Price.text = LanguageMng.Instance.GetLanguangString("Cash06_Price");
    }

}
