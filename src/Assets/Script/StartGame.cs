/*
 * Runs the title sequence and the idle wander before play. Start launches Title_Fade, which fades
 * out the logo and warning, plays the title animation for the current language, starts the BGM,
 * fades the backdrop and reveals the main buttons. Update keeps pulling the player toward a dummy
 * target, and each arrival picks a new random target. Once StartBtn or ReTryBtn sets start, the
 * next arrival hands control to the player and disables this component.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class StartGame : MonoBehaviour
{
    public PluginManager pluginManager;
    public Timer timer;
    public Menu menu;
    public GameObject player;
    public Image companyLogo;
    public Image warningIcon;
    public Text warningMsg;
    public Image gameBack;
    public SkeletonGraphic gameLogo;
    public GameObject dummy;

    public GameObject stageSelect;
    public GameObject startBtn;
    public GameObject petBtn;
    public GameObject workBtn;
    public GameObject chaBtn;
    public GameObject cashBtn;
    public GameObject optionBtn;
    public GameObject ratingBtn;
    public GameObject missionBtn;
    public GameObject rankingBtn;
    public GameObject buttonMain;

    public TextChange textChange;
    public bool start;
    private void Start(){
        // Held at 5 for the intro and set back to 0 once Title_Fade finishes.
        menu.btnCode = 5;
        pluginManager.VerCheck();    // 버전코드 체크 PluginManager에 구현
        StartCoroutine(Title_Fade());
    }

    IEnumerator Title_Fade(){
        yield return new WaitForSeconds(1.5f); //페이드아웃
        // Alpha drops by 0.03 per frame from 1, so this takes about 34 frames and stops just above
        // zero.
        for(float i=1f; i>=0; i-=0.03f){
            companyLogo.color = new Color(255, 255, 255, i);
            warningMsg.color = new Color(warningMsg.color.r, warningMsg.color.g, warningMsg.color.b, i);
            warningIcon.color = new Color(warningIcon.color.r, warningIcon.color.g, warningIcon.color.b, i);
            yield return 0;
        }

        yield return new WaitForSeconds(0.5f);
        companyLogo.gameObject.SetActive(false);
        warningMsg.gameObject.SetActive(false);
        warningIcon.gameObject.SetActive(false);

        gameLogo.gameObject.SetActive(true);
        gameLogo.AnimationState.SetAnimation(0, "title_" + textChange.langCode.ToString(), false);
        yield return new WaitForSeconds(1.5f);

        SoundMgr.inst.PlayerBGM(0, true); //BGM 실행

        // Steps of 0.02 give roughly 50 frames of fade.
        for(float i=1f; i>=0; i-=0.02f){ //페이드
            gameBack.color = new Color(255,255,255,i);
            yield return 0;
        }

        menu.btnCode = 0;
        gameBack.gameObject.SetActive(false);

        stageSelect.SetActive(true);
        buttonMain.SetActive(true);
        startBtn.SetActive(true);

        menu.PlayCount();
        StartCoroutine(PlayerAutoMove());
    }

    //이동 (시작 UI가 있는 동안만 이동)
    private void Update(){
        // Vector3 equality is approximate, and MoveTowards lands exactly on the target, so each
        // arrival picks a fresh wander point while start is false.
        if(player.transform.position == dummy.transform.position && start == false){
            StartCoroutine(PlayerAutoMove());
        }
        else if(player.transform.position == dummy.transform.position && start == true){
            gameLogo.gameObject.SetActive(false);
            player.GetComponent<Player>().control = true;
            gameObject.GetComponent<StartGame>().enabled = false;
        }
        // Moves at 5 units per second, toward either a random wander point or the fixed start
        // point.
        player.transform.position = Vector3.MoveTowards(player.transform.position, dummy.transform.position, Time.deltaTime * 5);
    }

    IEnumerator PlayerAutoMove(){
        Vector3 dummy_Pos = dummy.transform.position;

        //캐릭터 이동 범위
        float move_x = Random.Range(-7.5f, 7.5f);
        float move_y = Random.Range(-3.5f, 5.5f);
        dummy_Pos.Set(move_x, move_y, 0);
        dummy.transform.position = dummy_Pos;

        // This wait only delays the coroutine's end. The next target is chosen when the player
        // arrives, not after five seconds.
        yield return new WaitForSeconds(5f);
    }

    /// <summary>
    /// Sends the dummy to (-5, 1.25), so the player walks there and Update hands over control on
    /// arrival.
    /// </summary>
    public void StartBtn(){
        start = true;

        Vector3 dummy_Pos = dummy.transform.position;
        dummy_Pos.Set(-5f, 1.25f, 0);
        dummy.transform.position = dummy_Pos;
        timer.LevelStart();

        gameLogo.gameObject.SetActive(false);
        startBtn.SetActive(false);
        menu.InGameMenu();
    }
    /// <summary>
    /// Same as StartBtn, except that it leaves the logo and the start button as they are.
    /// </summary>
    public void ReTryBtn(){
        start = true;

        Vector3 dummy_Pos = dummy.transform.position;
        dummy_Pos.Set(-5f, 1.25f, 0);
        dummy.transform.position = dummy_Pos;
        timer.LevelStart();

        menu.InGameMenu();
    }
}
