/*
 * Each test plays several levels or branches in turn and checks them against tables indexed by
 * level. Play resets PlayerPrefs once per test, so within one test a later Start still sees what
 * an earlier one saved.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: per-level values, branches and the order of the scene's frames.
public class RuleTests : Play
{
    [Fact]
    public void EachLevelHasItsTimeSkyCoinsStarterAndAd()
    {
        // Entry i of each table belongs to level i; a null coin entry marks a level without a coin
        // score.
        string[] timers = { "01:40", "01:40", "03:20", "01:40", "02:30", "01:45", "01:40", "01:40", "01:40", "01:40" };
        int[] skies = { 0, 0, 1, 2, 3, 3, 0, 1, 2, 3 };
        string[] coins = { null, null, "16", null, null, "17", null, null, null, "20" };
        int[] ads = { 6, 7, 8, 9, 10, 6, 7, 8, 9, 10 };
        for (int level = 0; level < 10; level++)
        {
            // Clearing the captured console makes Ads count only this level's lines.
            output.GetStringBuilder().Clear();
            // 1.6 s after the finish is past the moment that the level's ad is printed.
            Start(level, "finish", "wait 1.6");
            Assert.Equal(timers[level], manager.timer_Text.text);
            Assert.Same(manager.SkyBox[skies[level]], RenderSettings.skybox);
            Assert.Equal(coins[level] == null, manager.ScoreText.enabled);
            Assert.Equal(coins[level] != null, manager.ScoreGains_Text.gameObject.activeSelf);
            Assert.Equal(coins[level] ?? "", manager.ScoreGains_Text.text ?? "");
            // Levels 0, 5 and 9 get no Starter; the others put it at Place[level - 1], with that
            // point's rotation only on level 4.
            bool starter = level != 0 && level != 5 && level != 9;
            Assert.Equal(starter, Children(level).EndsWith("Starter"));
            if (starter)
            {
                Assert.Equal(manager.Place[level - 1].transform.position, manager.Starter.transform.position);
                Assert.Equal(level == 4, manager.Starter.transform.rotation.Equals(manager.Place[level - 1].transform.rotation));
            }
            Assert.Equal(1, Ads(ads[level]));
        }
    }

    [Fact]
    public void CutscenesWalkTheirShotsAsDestroyEndsWithTheFrame()
    {
        // Children reads the root after Engine.Frame has unparented the frame's destroyed objects,
        // so a removed shot or cutscene no longer shows.
        Start(0, "wait 16");
        Assert.Equal("shot 4(off)", Children(0));
        Start(2, "wait 13");
        Assert.Equal("shot 4(off) Starter", Children(2));
        Start(5, "wait 17");
        Assert.Equal("shot 3(off) shot 4(off)", Children(5));
    }

    [Fact]
    public void CoinLevelsShowTheScoreBarAndLevelFiveSkipsTheLights()
    {
        // Level 5 enables the rival right after StartOk with the first light still off, while
        // level 2 lights all three.
        Start(5, "wait 20", "StartOk");
        Assert.True(manager.enemyPlayer.GetComponent<RCC_AICarController>().enabled);
        Assert.True(manager.enemyPlayer.GetComponent<EneemyCar>().enabled);
        Assert.True(manager.ScoreBar.gameObject.activeSelf);
        Assert.Same(manager.Image[0], manager.ScoreBar.sprite);
        Assert.False(manager.lights[0].GetComponent<Animator>().enabled);
        Start(2, "wait 16", "StartOk", "wait 3.6");
        Assert.True(manager.lights[2].GetComponent<Animator>().enabled);
        Assert.True(manager.ScoreBar.gameObject.activeSelf);
        Assert.Same(manager.Image[0], manager.ScoreBar.sprite);
    }

    [Fact]
    public void EscapeHeldWhileConfirmingTheGoalOpensPause()
    {
        Start(3, "wait 10");
        // Escape is held only across the StartOk call, which plays no frame, and this way no pause
        // ad is printed.
        Input.keysHeld.Add(KeyCode.Escape);
        Run("StartOk");
        Input.keysHeld.Remove(KeyCode.Escape);
        Assert.True(manager.pause.activeSelf);
        Assert.Equal(0, Ads(3));
    }

    [Fact]
    public void NoProgressIsSavedAfterTheLastLevel()
    {
        // Level 9 is last: nextLevel keeps Quest and Level at 9, yet the score is saved.
        Start(9, "finish", "wait 6", "nextLevel");
        Assert.Equal(9, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(9, manager.Level);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
    }
}
