/*
 * Restores saved PlayerPrefs state when the scene starts and pushes each value into the shop,
 * player, pet, menu, distance, house and stage components. Each Save method writes one key and
 * flushes it; the play-character and play-pet saves also apply the choice at once. Missing keys
 * read as 0 unless a default is given, such as stage 1 or stage status 1. The three string arrays
 * are used only for their lengths, which bound the indexed keys read back.
 */
using UnityEngine;


public class Key : MonoBehaviour
{
    public StageSelect stageSelect;
    public Player player;
    public ShopBtn shopBtn;
    public Menu menu;
    public DistanceMachine disMachine;
    public House house;
    public Pet pet;

    string[] characterKey;
    string[] petKey;
    string[] bonusStatus;
    void Start()
    {
        // Reads back 20 character keys, 11 pet keys and 5 bonus slots; indexes at or above these
        // are saved but never loaded.
        characterKey = new string[20];
        petKey = new string[11];
        bonusStatus = new string[5];

        // Character and pet purchase logs are loaded before the selected character and pet are
        // applied.
        LoadCharacterData();
        LoadPlayCharacter();

        LoadPetData();
        LoadPlayPet();


        LoadCashtem1();
        LoadCashtem2();
        LoadItem0();
        LoadItem1();
        LoadItem2();
        LoadItem3();
        LoadItem4();
        LoadItem5();
        LoadSoundStatus();
        LoadBonusStatus();
        LoadDistance();
        // Passes the best delivery to House, which also loads the achievement and stage counters
        // and calls menu.StageStatus.
        LoadDelivery();
        LoadStage();
    }

    public void SaveSoundStatus(int soundValue)
    {
        PlayerPrefs.SetInt("SoundStatus", soundValue);
        PlayerPrefs.Save();
    }


    public void SaveBonusStatus(int bonusValue)
    {
        // Stores 1 for the given bonus index; LoadBonusStatus reads only indexes 0 to 4.
        PlayerPrefs.SetInt("bonusStatus" + bonusValue, 1);
        PlayerPrefs.Save();
    }


    public void SaveCharacter(int num, int buyvalue)
    {
        PlayerPrefs.SetInt("characterKey" + num, buyvalue);
        PlayerPrefs.Save();

    }

    public void SavePlayCharacter(int ninjavalue)
    {
        PlayerPrefs.SetInt("PlayCharacter", ninjavalue);
        PlayerPrefs.Save();
        player.PlayerSelect(ninjavalue);
    }

    public void SavePet(int num, int buyPetvalue)
    {
        PlayerPrefs.SetInt("PetKey" + num, buyPetvalue);
        PlayerPrefs.Save();
    }

    public void SavePlayPet(int petValue)
    {
        PlayerPrefs.SetInt("PlayPet", petValue);
        PlayerPrefs.Save();
        pet.PetSelect(petValue);
    }

    public void LoadStage()
    {
        // Values other than 1, 2 or 3 select no stage.
        int key = PlayerPrefs.GetInt("Stage",1);

        if (key == 1)
        {
            stageSelect.Stage1();
        }
        else if (key  == 2)
        {
            stageSelect.Stage2();
        }
        else if (key == 3)
        {
            stageSelect.Stage3();
        }
    }
    void LoadSoundStatus()
    {
        // 0, which is also the value when the key is absent, means sound on.
        int key = PlayerPrefs.GetInt("SoundStatus");
        if (key == 0)
            menu.soundStatus = true;
        else
            menu.soundStatus = false;
        menu.SoundBtn();
        menu.stageStatus = PlayerPrefs.GetInt("StageStatus",1);
    }
    void LoadBonusStatus()
    {
        for (int i = 0; i < bonusStatus.Length; i++)
        {
            int key = PlayerPrefs.GetInt("bonusStatus" + i);

            if (key == 1)
            {
                // Each saved bonus tints its image white at alpha 200/255 and adds one to
                // player.bonusCount. The count is not reset here, so it builds on its current
                // value.
                player.bonusImg[i].color = new Color(1, 1, 1, 200 / 255f);
                player.bonusCount++;
            }
        }
    }
    public void BonusStatusReset()
    {
        for (int i = 0; i < bonusStatus.Length; i++)
        {
            // Save runs after each of the five writes.
            PlayerPrefs.SetInt("bonusStatus" + i, 0);
            PlayerPrefs.Save();
        }
    }
    public void LoadCharacterData()
    {
        for (int i = 0; i < characterKey.Length; i++)
        {
            int key = PlayerPrefs.GetInt("characterKey" + i);
            shopBtn.BuyLog(i, key);
        }
    }

    void LoadPlayCharacter()
    {
        // Default character and pet are both 0.
        int key = PlayerPrefs.GetInt("PlayCharacter", 0);
        shopBtn.PlayCharacterLog(key);
        player.PlayerSelect(key);
    }

    public void LoadPetData()
    {
        for (int i = 0; i < petKey.Length; i++)
        {
            int key = PlayerPrefs.GetInt("PetKey" + i);
            shopBtn.PetBuyLog(i, key);
        }
    }

    void LoadPlayPet()
    {
        int key = PlayerPrefs.GetInt("PlayPet", 0);
        shopBtn.PlayPetLog(key);
        pet.PetSelect(key);
    }

    void LoadCashtem1()
    {
        int key = PlayerPrefs.GetInt("SaveAdOut");
        shopBtn.Cashtem1Log(key);
    }

    void LoadCashtem2()
    {
        int key = PlayerPrefs.GetInt("SaveCoinDouble");
        shopBtn.Cashtem2Log(key);
    }
    public void LoadItem0()
    {
        int key = PlayerPrefs.GetInt("SaveItem0");
        shopBtn.item0Log(key);
    }

    public void LoadItem1()
    {
        int key = PlayerPrefs.GetInt("SaveItem1");
        shopBtn.item1Log(key);
    }

    public void LoadItem2()
    {
        int key = PlayerPrefs.GetInt("SaveItem2");
        shopBtn.item2Log(key);
    }

    public void LoadItem3()
    {
        int key = PlayerPrefs.GetInt("SaveItem3");
        shopBtn.item3Log(key);
    }

    public void LoadItem4()
    {
        int key = PlayerPrefs.GetInt("SaveItem4");
        shopBtn.item4Log(key);
    }
    public void LoadItem5()
    {
        int key = PlayerPrefs.GetInt("SaveItem5");
        shopBtn.item5Log(key);
    }

    public void LoadDistance()
    {
        int key = PlayerPrefs.GetInt("BestDistance");
        disMachine.LoadDis(key);
    }

    public void LoadDelivery()
    {
        int key = PlayerPrefs.GetInt("SaveDelivery");
        house.LoadDelivery(key);
    }
}
