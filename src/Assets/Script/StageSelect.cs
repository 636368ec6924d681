/*
 * Applies one of three visual stages when a stage button is pressed. Each StageN handler plays the
 * confirm sound and records the stage number. It then swaps every background and house sprite and
 * the house idle animations to that stage's set, calls ObjectGenerator with the stage number and
 * swaps the material texture. Finally it shows the fade animation and the matching selection
 * marker, logs through the shop button and saves the choice to PlayerPrefs. The three StageChange
 * methods differ only in their image arrays, idle animation suffix, generator argument and texture
 * index.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {
    public ShopBtn shopBtn;
    /// <summary>
    /// Each bgImage array needs at least five sprites, because indexes 0 to 4 feed bg1 through bg5
    /// in that order.
    /// </summary>
    public Sprite[] bgImage1;
    public Sprite[] bgImage2;
    public Sprite[] bgImage3;
    /// <summary>
    /// Each layer array gets the same sprite at indexes 0 and 1, so each needs at least two
    /// renderers.
    /// </summary>
    public SpriteRenderer[] bg1;
    public SpriteRenderer[] bg2;
    public SpriteRenderer[] bg3;
    public SpriteRenderer[] bg4;
    public SpriteRenderer[] bg5;
    public Sprite[] bgHouseImage1;
    public Sprite[] bgHouseImage2;
    public Sprite[] bgHouseImage3;
    public SpriteRenderer[] bgHouse1;
    public SpriteRenderer[] bgHouse2;
    public SpriteRenderer[] bgHouse3;
    public SpriteRenderer[] bgHouse4;
    public SpriteRenderer[] bgHouse5;
    /// <summary>
    /// All five house animations are set to idle0, idle1 or idle2 depending on the stage, so the
    /// array needs at least five entries.
    /// </summary>
    public Spine.Unity.SkeletonAnimation[] houseBox;
    /// <summary>
    /// Needs at least four markers, because selectCheck hides indexes 0 to 3 and then shows index
    /// stage minus one.
    /// </summary>
    public GameObject[] stageSelect;
    public Spine.Unity.SkeletonGraphic fadeEfc;

    /// <summary>
    /// Indexed 0 to 2 by stage. The chosen texture goes onto material, so every renderer that
    /// shares that material changes with it.
    /// </summary>
    public Texture[] texture;
    public Material material;
    /// <summary>
    /// Set to 1, 2 or 3 by the button handlers before selectCheck reads it, so stage 1 maps to
    /// stageSelect[0].
    /// </summary>
    public int stage;

    void StageChange1() {
        //중간 무늬
        bg1[0].sprite = bgImage1[0];
        bg1[1].sprite = bgImage1[0];
        //공통 무늬
        bg2[0].sprite = bgImage1[1];
        bg2[1].sprite = bgImage1[1];
        //공통 무늬
        bg3[0].sprite = bgImage1[2];
        bg3[1].sprite = bgImage1[2];
        //공통 무늬
        bg4[0].sprite = bgImage1[3];
        bg4[1].sprite = bgImage1[3];
        //전체 무늬
        bg5[0].sprite = bgImage1[4];
        bg5[1].sprite = bgImage1[4];

        //집
        bgHouse1[0].sprite = bgHouseImage1[0];
        bgHouse1[1].sprite = bgHouseImage1[0];
        bgHouse2[0].sprite = bgHouseImage1[1];
        bgHouse2[1].sprite = bgHouseImage1[1];
        bgHouse3[0].sprite = bgHouseImage1[2];
        bgHouse3[1].sprite = bgHouseImage1[2];
        bgHouse4[0].sprite = bgHouseImage1[3];
        bgHouse4[1].sprite = bgHouseImage1[3];
        bgHouse5[0].sprite = bgHouseImage1[4];
        bgHouse5[1].sprite = bgHouseImage1[4];
        houseBox[0].AnimationName = "idle0";
        houseBox[1].AnimationName = "idle0";
        houseBox[2].AnimationName = "idle0";
        houseBox[3].AnimationName = "idle0";
        houseBox[4].AnimationName = "idle0";
        // The stage number, not a zero-based index, goes to the generator, while the texture on
        // the next line uses index 0 for stage 1.
        ObjectGenerator.instance.GoPop7(1);
        material.mainTexture = texture[0];
    }

    void StageChange2() {
        //중간 무늬
        bg1[0].sprite = bgImage2[0];
        bg1[1].sprite = bgImage2[0];
        //공통 무늬
        bg2[0].sprite = bgImage2[1];
        bg2[1].sprite = bgImage2[1];
        //공통 무늬
        bg3[0].sprite = bgImage2[2];
        bg3[1].sprite = bgImage2[2];
        //공통 무늬
        bg4[0].sprite = bgImage2[3];
        bg4[1].sprite = bgImage2[3];
        //전체 무늬
        bg5[0].sprite = bgImage2[4];
        bg5[1].sprite = bgImage2[4];

        //집
        bgHouse1[0].sprite = bgHouseImage2[0];
        bgHouse1[1].sprite = bgHouseImage2[0];
        bgHouse2[0].sprite = bgHouseImage2[1];
        bgHouse2[1].sprite = bgHouseImage2[1];
        bgHouse3[0].sprite = bgHouseImage2[2];
        bgHouse3[1].sprite = bgHouseImage2[2];
        bgHouse4[0].sprite = bgHouseImage2[3];
        bgHouse4[1].sprite = bgHouseImage2[3];
        bgHouse5[0].sprite = bgHouseImage2[4];
        bgHouse5[1].sprite = bgHouseImage2[4];
        houseBox[0].AnimationName = "idle1";
        houseBox[1].AnimationName = "idle1";
        houseBox[2].AnimationName = "idle1";
        houseBox[3].AnimationName = "idle1";
        houseBox[4].AnimationName = "idle1";
        ObjectGenerator.instance.GoPop7(2);
        material.mainTexture = texture[1];
    }

    void StageChange3() {
        //중간 무늬
        bg1[0].sprite = bgImage3[0];
        bg1[1].sprite = bgImage3[0];
        //공통 무늬
        bg2[0].sprite = bgImage3[1];
        bg2[1].sprite = bgImage3[1];
        //공통 무늬
        bg3[0].sprite = bgImage3[2];
        bg3[1].sprite = bgImage3[2];
        //공통 무늬
        bg4[0].sprite = bgImage3[3];
        bg4[1].sprite = bgImage3[3];
        //전체 무늬
        bg5[0].sprite = bgImage3[4];
        bg5[1].sprite = bgImage3[4];

        //집
        bgHouse1[0].sprite = bgHouseImage3[0];
        bgHouse1[1].sprite = bgHouseImage3[0];
        bgHouse2[0].sprite = bgHouseImage3[1];
        bgHouse2[1].sprite = bgHouseImage3[1];
        bgHouse3[0].sprite = bgHouseImage3[2];
        bgHouse3[1].sprite = bgHouseImage3[2];
        bgHouse4[0].sprite = bgHouseImage3[3];
        bgHouse4[1].sprite = bgHouseImage3[3];
        bgHouse5[0].sprite = bgHouseImage3[4];
        bgHouse5[1].sprite = bgHouseImage3[4];
        houseBox[0].AnimationName = "idle2";
        houseBox[1].AnimationName = "idle2";
        houseBox[2].AnimationName = "idle2";
        houseBox[3].AnimationName = "idle2";
        houseBox[4].AnimationName = "idle2";
        ObjectGenerator.instance.GoPop7(3);
        material.mainTexture = texture[2];
    }

    /// <summary>
    /// Restarts the non-looping fade animation on track 0, then leaves exactly one selection marker
    /// visible.
    /// </summary>
    void selectCheck() {
        fadeEfc.gameObject.SetActive(true);
        fadeEfc.AnimationState.SetAnimation(0, "idle", false);

        // Hides all four markers first, so the previously selected one does not stay on.
        for(int i=0; i<4; i++) {
            stageSelect[i].SetActive(false);
        }
        // stage is 1-based: Stage2 sets it to 2, which shows stageSelect[1].
        stageSelect[stage - 1].SetActive(true);
    }

    /// <summary>
    /// Order matters here: stage is assigned before selectCheck, which reads it to pick the marker.
    /// </summary>
    public void Stage1() {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        stage = 1;
        StageChange1();
        selectCheck();
        shopBtn.item6Log(2);  // 데이터 로그 적재 2 고정
        // Stores the choice under the Stage key, and Save writes it out at once instead of waiting
        // for the application to quit.
        PlayerPrefs.SetInt("Stage", 1);
        PlayerPrefs.Save();
    }

    public void Stage2() {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        stage = 2;
        StageChange2();
        selectCheck();
        shopBtn.item6Log(4);  // 데이터 로그 적재 4 고정
        PlayerPrefs.SetInt("Stage", 2);
        PlayerPrefs.Save();
    }

    public void Stage3() {
        SoundMgr.inst.ShotSound((int)StageGameSound.ConfirmButton);
        stage = 3;
        StageChange3();
        selectCheck();
        shopBtn.item6Log(5);  // 데이터 로그 적재 5 고정
        PlayerPrefs.SetInt("Stage", 3);
        PlayerPrefs.Save();
    }
}
