/*
 * Runs a level as a coroutine: it resets two item pool statuses and pops generators 5 and 6 once,
 * then each wave pops 1, 3 and 4, and from the fourth wave on also 2.
 */
using System.Collections;
using UnityEngine;

//레벨 타이머: 런이 시작되면 시간에 따라 적과 아이템을 내보낸다
public class Timer : MonoBehaviour
{
    public int enemy2_Min = 8;
    public int enemy2_Max = 14;

    float wave = 5f;       //웨이브 간격
    int enemy2Wave = 3;    //2번 메테오가 나오기 시작하는 웨이브
    int enemy2SpeedMax = 25;

    int startMin;
    int startMax;

    void Awake()
    {
        startMin = enemy2_Min;
        startMax = enemy2_Max;
    }

    public void LevelStart()
    {
        // Stopping first ends any running Level and restores the bounds saved in Awake, so a
        // restart begins fresh.
        Stop();
        StartCoroutine("Level");
    }

    public void Stop()
    {
        StopCoroutine("Level");
        enemy2_Min = startMin;
        enemy2_Max = startMax;
    }

    IEnumerator Level()
    {
        ObjectGenerator.instance.itemPool3.OnStarStatus(0);
        ObjectGenerator.instance.itemPool4.OnBigStatus(0);
        ObjectGenerator.instance.GoPop5();
        ObjectGenerator.instance.GoPop6();

        for (int i = 0; ; i++)
        {
            ObjectGenerator.instance.GoPop1();
            ObjectGenerator.instance.GoPop3();
            ObjectGenerator.instance.GoPop4();
            if (i >= enemy2Wave)
            {
                ObjectGenerator.instance.GoPop2();
                // The bounds climb by one per wave from index 3: the maximum goes from 14 to 25 by
                // index 13, then holds.
                if (enemy2_Max < enemy2SpeedMax)
                {
                    enemy2_Min++;
                    enemy2_Max++;
                }
            }
            yield return new WaitForSeconds(wave);
        }
    }
}
