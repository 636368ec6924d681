/*
 * Skips the title screen on a retry. Start immediately fixes the dummy at (-5, 1.25), starts the
 * timer and switches to the in-game menu. Update then moves the player there, gives it control and
 * deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class ReTry : MonoBehaviour {

    public Timer timer;

    bool start = false;

    public GameObject Player;

    public GameObject dummy;

	// Use this for initialization
	void Start () {
        SoundMgr.inst.PlayerBGM(0, true);

        start = true;

        Vector3 dummy_Pos = dummy.transform.position;

        dummy_Pos.Set(-5, 1.25f, 0);
        dummy.transform.position = dummy_Pos;
        timer.LevelStart();
        GameObject.Find("Menu").GetComponent<Menu>().InGameMenu();
    }
	
	// Update is called once per frame
	void Update () {
        // start is set in Start, so this fires on the first frame the player reaches the dummy.
        if (Player.transform.position == dummy.transform.position && start)
        {
            Player.GetComponent<Player>().control = true;
            this.gameObject.SetActive(false);
        }

        Player.transform.position = Vector3.MoveTowards(Player.transform.position, dummy.transform.position, Time.deltaTime * 5);
    }
}
