/*
 * Each test starts a level with a script of commands, runs more commands and checks GameManager's
 * fields, Time.timeScale, PlayerPrefs and the ad lines printed to the console. A `wait` plays
 * frames of 0.02 seconds, so each pair of waits lands just before and just after an expected
 * change, which pins down its timing. Button commands play no frame, so their effects are checked
 * at once or after a wait.
 */
using UnityEngine;
using Xunit;

// One test for each job of GameManager, played from the start as a player would.
public class JobTests : Play
{
    /// <summary>
    /// Level 4 puts both cars at index 4 of the position arrays but the Starter at Place[3], one
    /// below the level, and the preset TotalScore of 700 shows as the score.
    /// </summary>
    [Fact]
    public void LevelStartPlacesTheCarsAndTheStarter()
    {
        PlayerPrefs.SetInt("TotalScore", 700);
        Start(4);
        Assert.True(manager.levels[4].activeSelf);
        Assert.False(manager.levels[3].activeSelf);
        Assert.Equal(manager.LevelPositions[4].transform.position, manager.CarPlayer.transform.position);
        Assert.Equal(manager.LevelPositions[4].transform.rotation, manager.CarPlayer.transform.rotation);
        Assert.Equal(manager.VehicalPositions[4].transform.position, manager.enemyPlayer.transform.position);
        Assert.Equal(manager.VehicalPositions[4].transform.rotation, manager.enemyPlayer.transform.rotation);
        Assert.Equal("02:30", manager.timer_Text.text);
        Assert.Same(manager.SkyBox[3], RenderSettings.skybox);
        Assert.Equal("700", manager.ScoreText.text);
        Assert.EndsWith("Starter", Children(4));
        Assert.Equal(manager.Place[3].transform.position, manager.Starter.transform.position);
        Assert.Equal(manager.Place[3].transform.rotation, manager.Starter.transform.rotation);
    }

    /// <summary>
    /// The waits add up: at 5.2 s the fade image is up, at 7.8 s the cutscene object is gone and
    /// shot 3 is on, the goal popup opens between 7.8 and 8.2 s, and time stops between 8.2 and 9.4
    /// s.
    /// </summary>
    [Fact]
    public void CutsceneEndsInTheGoalPopupAndTimeStops()
    {
        Start(3, "wait 5.2");
        Assert.True(manager.imageFade.gameObject.activeSelf);
        Run("wait 2.6");
        Assert.Equal("shot 3 shot 4(off) Starter", Children(3));
        Assert.False(manager.instructionPopUp.activeSelf);
        Run("wait 0.4");
        Assert.True(manager.instructionPopUp.activeSelf);
        Assert.Equal("Reach to Destination before your opponent...", manager.inst_Text.text);
        Assert.Equal(1, Time.timeScale);
        Run("wait 1.2");
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// StartOk prints ad 12 and keeps time running; the lights come on one at a time, and the
    /// rival's AI controller is enabled between 2.6 and 3.6 s later.
    /// </summary>
    [Fact]
    public void StartOkTurnsOnTheLightsThenTheRival()
    {
        Start(3, "wait 8.5", "StartOk");
        Assert.Equal(1, Ads(12));
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.6");
        Assert.True(manager.lights[0].GetComponent<Animator>().enabled);
        Assert.False(manager.lights[1].GetComponent<Animator>().enabled);
        Run("wait 2");
        Assert.True(manager.lights[2].GetComponent<Animator>().enabled);
        Assert.False(manager.enemyPlayer.GetComponent<RCC_AICarController>().enabled);
        Run("wait 1");
        Assert.True(manager.enemyPlayer.GetComponent<RCC_AICarController>().enabled);
        Assert.True(manager.enemyPlayer.GetComponent<EneemyCar>().enabled);
        Assert.True(manager.RccCanvs.enabled);
        Assert.True(manager.TimerBar.activeSelf);
        Assert.False(manager.ScoreBar.gameObject.activeSelf);
    }

    /// <summary>
    /// Level 3 races for 100 seconds: 10 s after StartOk the timer reads 01:30, and 90 s more reach
    /// 00:00 and the failure panel; skipCount is 0 here, so no skip popup shows.
    /// </summary>
    [Fact]
    public void TimerCountsDownAndTheTimeOutFailsOnce()
    {
        Start(3, "wait 10", "StartOk", "wait 10");
        Assert.Equal("01:30", manager.timer_Text.text);
        Run("wait 90");
        Assert.True(manager.game_fail.activeSelf);
        Assert.False(manager.RccCanvs.enabled);
        Assert.Equal(2, manager.CarPlayer.GetComponent<Rigidbody>().drag);
        Assert.Equal(1, Time.timeScale);
        Run("wait 1.3");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("00:00", manager.timer_Text.text);
        Assert.False(manager.skipPoup.activeSelf);
    }

    /// <summary>
    /// After one ReStart, skipCount is 1, so the time-out opens the skip popup first; skipNo then
    /// swaps it for the failure panel.
    /// </summary>
    [Fact]
    public void AfterARestartTheTimeOutAsksToSkipAndNoShowsTheFailure()
    {
        Start(3, "ReStart", "wait 10", "StartOk", "wait 101");
        Assert.True(manager.skipPoup.activeSelf);
        Assert.False(manager.game_fail.activeSelf);
        Run("skipNo");
        Assert.False(manager.skipPoup.activeSelf);
        Assert.True(manager.game_fail.activeSelf);
    }

    /// <summary>
    /// Level 3's ad, 9, prints between 1.4 and 1.6 s after the finish, and the success panel opens
    /// between 1.6 and 4.1 s without a second ad.
    /// </summary>
    [Fact]
    public void FinishShowsTheLevelsAdThenTheSuccessPanel()
    {
        Start(3, "wait 10", "StartOk", "wait 97", "finish", "wait 1.4");
        Assert.Equal(0, Ads(9));
        Assert.False(manager.mainCanvs.enabled);
        Assert.False(manager.TimerBar.activeSelf);
        Assert.False(manager.mainCam.GetComponent<VehicleCamera>().enabled);
        Assert.True(manager.mainCam.GetComponent<Cameraaa>().enabled);
        Run("wait 0.2");
        Assert.Equal(1, Ads(9));
        Assert.False(manager.game_Success.activeSelf);
        Run("wait 2.5");
        Assert.True(manager.game_Success.activeSelf);
        Assert.False(manager.game_fail.activeSelf);
        Assert.Equal(1, Ads(9));
    }

    /// <summary>
    /// From an empty TotalScore one finish saves 500, and Quest is saved as 4, one above the
    /// finished level.
    /// </summary>
    [Fact]
    public void NextLevelSavesProgressAndScoreAndPlaysTheNextLevel()
    {
        Start(3, "wait 10", "StartOk", "finish", "wait 6", "nextLevel");
        Assert.Equal(4, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(4, manager.Level);
        Assert.True(manager.levels[4].activeSelf);
        Assert.Equal("500", manager.ScoreText.text);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HomeAfterSuccessSavesProgressAndScore()
    {
        Start(3, "finish", "wait 6");
        // Run returns false because the button asks for the main menu.
        Assert.False(Run("HomeSuccess"));
        Assert.Equal(1, Ads(5));
        Assert.Equal(4, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void HomeLeavesForTheMainMenu()
    {
        Start(3, "wait 1");
        // Leaving without a finish prints ad 5 and keeps Quest at 3.
        Assert.False(Run("Home"));
        Assert.Equal(1, Ads(5));
        Assert.Equal(3, PlayerPrefs.GetInt("Quest"));
    }

    [Fact]
    public void RestartPlaysTheSameLevelAgain()
    {
        Start(3, "wait 10");
        // The old manager is kept to show that ReStart builds a new GameManager, while the static
        // skipCount carries the restart over.
        GameManager played = manager;
        Run("ReStart");
        Assert.Equal(1, Ads(4));
        Assert.NotSame(played, manager);
        Assert.Equal(3, manager.Level);
        Assert.Equal(1, GameManager.skipCount);
        Assert.False(manager.instructionPopUp.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// With no frame between the two esc commands, the second finds Escape still in the last
    /// frame's set, so GetKeyDown is false for it. Resume before 1.3 s have passed keeps time
    /// running.
    /// </summary>
    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        Start(3, "wait 10", "StartOk", "wait 4", "esc", "esc");
        Assert.Equal(1, Ads(3));
        Assert.True(manager.pause.activeSelf);
        Assert.False(manager.RccCanvs.enabled);
        Assert.False(manager.pausebutton.activeSelf);
        Run("wait 1.3");
        Assert.Equal(0, Time.timeScale);
        Run("Resume");
        Assert.False(manager.pause.activeSelf);
        Assert.True(manager.RccCanvs.enabled);
        Assert.True(manager.pausebutton.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Run("esc", "Resume", "wait 1.3");
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Info stops time within 1.3 s unless InfoOk comes first.
    /// </summary>
    [Fact]
    public void InfoShowsTheGoalAndInfoOkBringsTheHudBack()
    {
        Start(3, "wait 10", "StartOk", "wait 4", "Info");
        Assert.True(manager.InfoPopUp.activeSelf);
        Assert.Equal("Reach to Destination before your opponent...", manager.info_Text.text);
        Assert.False(manager.infobutton.activeSelf);
        Run("wait 1.3");
        Assert.Equal(0, Time.timeScale);
        Run("InfoOk");
        Assert.False(manager.InfoPopUp.activeSelf);
        Assert.True(manager.infobutton.activeSelf);
        Assert.True(manager.RccCanvs.enabled);
        Assert.Equal(1, Time.timeScale);
        Run("Info", "InfoOk", "wait 1.3");
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// While settings are open the timer holds at 01:40 over 2 s, then counts down once closed.
    /// </summary>
    [Fact]
    public void SettingsStopTheRaceTimerUntilClosed()
    {
        Start(3, "wait 10", "StartOk", "setingFunc", "wait 2");
        Assert.True(manager.SettingPoup.activeSelf);
        Assert.Equal("01:40", manager.timer_Text.text);
        Run("closeSetting", "wait 2");
        Assert.False(manager.SettingPoup.activeSelf);
        Assert.Equal("01:38", manager.timer_Text.text);
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Start(3);
        Assert.True(Run("RateUs"));
        Assert.Equal("market://details?id=" + ids.PACKAGE_NAME, Application.openedURL);
    }
}
