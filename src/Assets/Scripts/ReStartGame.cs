/*
 * Runs a title screen where the player keeps drifting toward a dummy target, and the dummy jumps
 * to a random spot each time the player reaches it. When the start button is pressed, StartBtn
 * pins the dummy at (-5, 1.25), starts the timer and switches to the in-game menu. Once the player
 * arrives there, Update gives control to the Player component and disables this script.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Spine.Unity;

public class ReStartGame : MonoBehaviour
{
    public Timer timer;

    bool start = false;

    public GameObject Player;

    public Image gameLogo;

    public GameObject dummy;

    public GameObject startBtn;

    // Use this for initialization
    void Start()
    {
        // Shows the start button and begins the background music shortly after the scene loads.
        StartCoroutine(Title_Fade());
    }

    IEnumerator Title_Fade()
    {
        yield return new WaitForSeconds(0.1f);

        startBtn.SetActive(true);

        SoundMgr.inst.PlayerBGM(0, true);

        StartCoroutine(PlayerAutoMove());
    }

    // Update is called once per frame
    void Update()
    {
        // Exact position equality works because MoveTowards lands exactly on the target once the
        // remaining distance is shorter than one step.
        if (Player.transform.position == dummy.transform.position && !start)
        {
            StartCoroutine(PlayerAutoMove());
        }
        else if(Player.transform.position == dummy.transform.position && start)
        {
            Player.GetComponent<Player>().control = true;
            this.gameObject.GetComponent<ReStartGame>().enabled = false;
        }

        // Moves the player toward the dummy at 5 units per second, so the checks above see the
        // arrival on a later frame.
        Player.transform.position = Vector3.MoveTowards(Player.transform.position, dummy.transform.position, Time.deltaTime * 5);

    }

    IEnumerator PlayerAutoMove()
    {
        Vector3 dummy_Pos = dummy.transform.position;

        // The new target lies between -7.5 and 7.5 on x and between -3.5 and 5.5 on y, with z
        // fixed at 0.
        float move_x = Random.Range(-7.5f, 7.5f);

        float move_y = Random.Range(-3.5f, 5.5f);

        dummy_Pos.Set(move_x, move_y, 0);
        dummy.transform.position = dummy_Pos;

        yield return new WaitForSeconds(5f);
    }

    public void StartBtn()
    {
        // Setting start makes the next arrival hand over control instead of picking another random
        // target.
        start = true;

        Vector3 dummy_Pos = dummy.transform.position;

        dummy_Pos.Set(-5, 1.25f, 0);
        dummy.transform.position = dummy_Pos;

        timer.LevelStart();
        gameLogo.gameObject.SetActive(false);
        startBtn.SetActive(false);

        GameObject.Find("Menu").GetComponent<Menu>().InGameMenu();
    }
}
