/*
 * Checks the meteor waves that the timer starts and stops by counting tagged objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TimerTests : GameTest
{
    static int Active(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    [Fact]
    public void LevelStartBringsWavesOfMeteorsAndLaterFasterOnesUntilStop()
    {
        Start();
        scene.player.player_hp = 100000;
        Type("wait 2");
        Assert.Equal(0, Active("Meteor"));
        scene.timer.LevelStart();
        // LevelStart spawns generator.num meteors at once. 11 s later there are three times as
        // many and none has code 1. Code 1 appears within 5 s more.
        Assert.Equal(scene.generator.num, Active("Meteor"));
        Assert.True(Active("Items") > 0);
        Type("wait 11");
        Assert.Equal(3 * scene.generator.num, Active("Meteor"));
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Meteor"), m => m.GetComponent<Meteor>().code == 1);
        Type("wait 5");
        Assert.Contains(GameObject.FindGameObjectsWithTag("Meteor"), m => m.GetComponent<Meteor>().code == 1);
        Assert.True(scene.timer.enemy2_Min > 8);
        int meteors = Active("Meteor");
        scene.timer.Stop();
        // Stop resets enemy2_Min to 8, and no meteor is added in the next 20 s.
        Assert.Equal(8, scene.timer.enemy2_Min);
        Type("wait 20");
        Assert.Equal(meteors, Active("Meteor"));
    }
}
