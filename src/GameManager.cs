/*
 * Runs one driving-race level from scene start to its result. On start it reads the saved level
 * index and total score, enables that level's object, places the player and opponent cars, and
 * sets the countdown and skybox. It then plays a cutscene coroutine that steps through the level's
 * leading child objects behind a screen fade. Each cutscene ends in StartInstruction, whose
 * confirm handler StartOk starts the countdown and waitStart, which runs the start lights and
 * enables the opponent AI. Update counts down, calls GameFail at zero and LevelComplete once
 * Success is true. Popups freeze play through wait, which dismiss handlers cancel by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene reloads within a run. GameFail shows the plain
    /// fail panel while it is 0 and the skip popup after that. Both GameFail and ReStart increment
    /// it.
    /// </summary>
    public static int skipCount = 0;
    public Canvas mainCanvs;
    public GameObject CarPlayer;
    public GameObject Starter;
    public GameObject enemyPlayer;
    public GameObject TimerBar;
    public Image ScoreBar;
    public Canvas RccCanvs;
    public GameObject mainCam;
    public GameObject toturial;
    public GameObject game_Success;
    public GameObject game_fail;
    public GameObject skipPoup;
    public GameObject instructionPopUp;
    public Text inst_Text;
    public GameObject InfoPopUp;
    public GameObject SettingPoup;
    public Text info_Text;
    public GameObject pause;
    public GameObject pausebutton;
    public GameObject Settingbutton;
    public GameObject camebutton;
    public GameObject infobutton;
    /// <summary>
    /// LevelPositions and VehicalPositions are indexed by Level and give the player and opponent
    /// spawn transforms.
    /// </summary>
    public GameObject[] LevelPositions;
    public GameObject[] VehicalPositions;
    /// <summary>
    /// Three start-light objects. waitStart enables their Animators one second apart.
    /// </summary>
    public GameObject[] lights;
    /// <summary>
    /// Indexed by Level - 1 in GameStarter, so Place[0] serves level 1.
    /// </summary>
    public GameObject[] Place;
    public GameObject[] player2;
    public Sprite[] Image;
    public RCC_AIWaypointsContainer[] wayPoints;
    /// <summary>
    /// One root object per level. Its leading children are cutscene stages, and GameStarter appends
    /// Starter after them.
    /// </summary>
    public GameObject[] levels;
    public Material[] SkyBox;
    public Text timer_Text;
    /// <summary>
    /// Remaining countdown in seconds. Update subtracts scaled time from it only while stopTime is
    /// true.
    /// </summary>
    public float set_time;
    public int Level;
    public Text ScoreGains_Text;
    public Image imageFade;
    /// <summary>
    /// Once this is true, the next Update starts the level's ad coroutine and then calls
    /// LevelComplete, which clears it in the same frame.
    /// </summary>
    public bool Success;
    public int toturialis;
    public bool y;
    /// <summary>
    /// Allows GameFail to fire on timeout. GameFail clears it, so a timeout is handled once per
    /// scene.
    /// </summary>
    public bool fail;
    public bool cut;
    /// <summary>
    /// Despite the name, the countdown runs while this is true. StartOk and closeSetting set it;
    /// setingFunc, GameFail and LevelComplete clear it.
    /// </summary>
    public bool stopTime;
    public int Score;
    public int x, z;
    public Text ScoreText;
    /// <summary>
    /// For levels 2, 5 and 9, this number replaces the total score on screen at start.
    /// </summary>
    public int counting;

    private void Awake()
    {
        // Start reads the same key again, so Level is set before any other script's Start runs.
        Level = PlayerPrefs.GetInt("Quest");
        print(Level + "in GameManger");
    }
    void Start()
    {
        // Arms the timeout check in Update.
        fail = true;
        print(skipCount + "In GameManger");
        mainCam.SetActive(false);
        TimerBar.SetActive(false);
        ScoreBar.gameObject.SetActive(false);
        stopTime = false;
        cut = false;
        print("Succcess At Start=" + Success);
        Score = PlayerPrefs.GetInt("TotalScore");
        ScoreText.text = Score.ToString();
        Level = PlayerPrefs.GetInt("Quest");
        toturialis = PlayerPrefs.GetInt("Toturial");
        game_Success.SetActive(false);
        game_fail.SetActive(false);
        instructionPopUp.SetActive(false);
        // The saved level indexes levels directly, so a stored value outside the array's range
        // throws here.
        levels[Level].SetActive(true);
        // Each branch picks a cutscene, spawn positions, time limit and skybox. Levels 0 and 6 use
        // cutSceen and hide the HUD. Levels 5 and 9 skip GameStarter and show counting instead of
        // the score.
        if (Level == 0)
        {
            mainCam.SetActive(false);
            mainCanvs.enabled = true;
            cutSceen();
            Levels_Positions();
            set_time = 100f;
            GUIOF();
            RenderSettings.skybox = SkyBox[0];
        }
        else if (Level == 1)
        {
            GameStarter();
            StartCoroutine(Cutseen2());
            Levels_Positions();
            RenderSettings.skybox = SkyBox[0];
            set_time = 100f;
        }
        else if (Level == 2)
        {

            counting = 16;
            ScoreText.enabled = false;
            ScoreGains_Text.gameObject.SetActive(true);
            ScoreGains_Text.text = counting.ToString();
            GameStarter();
            StartCoroutine(Cutseen3());
            Levels_Positions();
            set_time = 200f;
            RenderSettings.skybox = SkyBox[1];
        }
        else if (Level == 3)
        {

            GameStarter();
            Starter.SetActive(true);
            StartCoroutine(Cutseen4());
            Levels_Positions();
            set_time = 100f;
            RenderSettings.skybox = SkyBox[2];
        }
        else if (Level == 4)
        {
            Starter.SetActive(true);
            GameStarter();
            StartCoroutine(Cutseen4());
            Levels_Positions();
            set_time = 150;
            RenderSettings.skybox = SkyBox[3];
        }
        else if (Level == 5)
        {
            counting = 17;
            ScoreText.enabled = false;
            ScoreGains_Text.gameObject.SetActive(true);
            ScoreGains_Text.text = counting.ToString();
            mainCam.SetActive(false);
            StartCoroutine(Cutsceen6());
            Levels_Positions();
            set_time = 105f;
            Starter.SetActive(false);
            RenderSettings.skybox = SkyBox[3];

        }
        else if (Level == 6)
        {
            GameStarter();
            mainCam.SetActive(false);
            mainCanvs.enabled = true;
            cutSceen();
            Levels_Positions();
            set_time = 100f;
            GUIOF();
            RenderSettings.skybox = SkyBox[0];
        }

        else if (Level == 7)
        {

            GameStarter();
            StartCoroutine(Cutseen2());
            Levels_Positions();
            set_time = 100f;
            RenderSettings.skybox = SkyBox[1];

        }
        else if (Level == 8)
        {
            GameStarter();
            Starter.SetActive(true);
            StartCoroutine(Cutseen4());
            Levels_Positions();
            set_time = 100f;
            RenderSettings.skybox = SkyBox[2];

        }
        else if (Level == 9)
        {
            counting = 20;
            Starter.SetActive(false);
            ScoreText.enabled = false;
            ScoreGains_Text.gameObject.SetActive(true);
            ScoreGains_Text.text = counting.ToString();
            mainCam.SetActive(false);
            StartCoroutine(Cutsceen6());
            Levels_Positions();
            set_time = 100f;
            RenderSettings.skybox = SkyBox[3];


        }
    }

    /// <summary>
    /// Plays three timed shots. Each waits 5 s, fades, waits 1 s while the overlay is opaque, and
    /// then destroys child 0. Destroy takes effect at frame end, so GetChild(1) in the same frame
    /// is still the next shot, and that shot becomes child 0 by the following step.
    /// </summary>
    IEnumerator Cutseen2()
    {
        yield return new WaitForSeconds(5f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        levels[Level].transform.GetChild(1).gameObject.SetActive(true);

        yield return new WaitForSeconds(5f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        levels[Level].transform.GetChild(1).gameObject.SetActive(true);


        // Starter is shown before the last shot so it is in place when the final stage is removed.
        Starter.SetActive(true);
        yield return new WaitForSeconds(5f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);

        mainCam.SetActive(true);
        StartCoroutine(StartInstruction());
    }
    /// <summary>
    /// Plays the same destroy-and-advance pattern as Cutseen2, with two stages instead of three.
    /// </summary>
    IEnumerator Cutseen3()              //for 2
    {
        yield return new WaitForSeconds(5f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        levels[Level].transform.GetChild(1).gameObject.SetActive(true);
        Starter.SetActive(true);
        yield return new WaitForSeconds(5f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        mainCam.SetActive(true);
        StartCoroutine(StartInstruction());
    }
    /// <summary>
    /// Uses a single swap. It removes stage 0, reveals stage 1 and goes straight to the
    /// instructions.
    /// </summary>
    IEnumerator Cutseen4()
    {
        yield return new WaitForSeconds(5f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Starter.SetActive(true);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        levels[Level].transform.GetChild(1).gameObject.SetActive(true);
        mainCam.SetActive(true);
        StartCoroutine(StartInstruction());
    }
    /// <summary>
    /// Waits 6 s, removes one stage under the fade, and goes to the instructions.
    /// </summary>
    IEnumerator Cutsceen5()
    {
        yield return new WaitForSeconds(6f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        mainCam.SetActive(true);
        StartCoroutine(StartInstruction());
    }
    /// <summary>
    /// Child 0 holds two sub-shots. It first swaps 0/0 for 0/1 after 10 s, then destroys all of
    /// child 0 after another 4 s.
    /// </summary>
    IEnumerator Cutsceen6()
    {
        yield return new WaitForSeconds(10f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).transform.GetChild(0).gameObject);
        levels[Level].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);

        yield return new WaitForSeconds(4f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        mainCam.SetActive(true);
        StartCoroutine(StartInstruction());
    }
    /// <summary>
    /// Reparents Starter under the current level as its last sibling, so the cutscenes' index-0
    /// destroys never reach it. It is not called for levels 0, 5 and 9, where Level - 1 would be -1
    /// or unused.
    /// </summary>
    public void GameStarter()
    {
        Starter.transform.parent = levels[Level].transform;
        Starter.transform.SetAsLastSibling();
        // Only level 4 also copies the marker's rotation. The other levels keep Starter's own
        // orientation.
        if (Level == 4)                                        //only for level 4
        {
            Starter.transform.rotation = Place[Level - 1].transform.rotation;
        }
        print("HHH");
        Starter.transform.position = Place[Level - 1].transform.position;
    }
    /// <summary>
    /// Disables the vehicle canvas and raises the player's Rigidbody drag to 2 to slow the car. The
    /// first failure shows the fail panel, and later ones show the skip popup.
    /// </summary>
    public void GameFail()
    {
        print("OutSkipCount" + skipCount);

        RccCanvs.enabled = false;
        CarPlayer.GetComponent<Rigidbody>().drag = 2;
        if (skipCount == 0)
        {
            game_fail.SetActive(true);
            skipCount++;
        }
        else
        {
            skipPoup.SetActive(true);
        }
        // Clearing fail stops Update from calling this again, and clearing stopTime stops the
        // countdown.
        fail = false;
        stopTime = false;
        wait();
    }
    /// <summary>
    /// Runs once per frame. It handles Escape, the success ad, the countdown, its display, the
    /// timeout and completion, in that order.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseMenue();
        }
        // Maps level to ad coroutine: levels 0 and 5 use Add1, 1 and 6 use Add2, 2 and 7 use Add3,
        // 3 and 8 use Add4, 4 and 9 use Add5.
        if (Level == 0)
        {
            if (Success)
            {
                StartCoroutine(Add1());
            }
        }
        else if (Level == 1)
        {
            if (Success)
            {
                StartCoroutine(Add2());
            }
        }
        else if (Level == 2)
        {
            if (Success)
            {
                StartCoroutine(Add3());
            }
        }
        else if (Level == 3)
        {
            if (Success)
            {
                StartCoroutine(Add4());
            }
        }
        else if (Level == 4)
        {
            if (Success)
            {
                StartCoroutine(Add5());
            }
        }
        else if (Level == 5)
        {
            if (Success)
            {
                StartCoroutine(Add1());
            }
        }
        else if (Level == 6)
        {
            if (Success)
            {
                StartCoroutine(Add2());
            }
        }
        else if (Level == 7)
        {
            if (Success)
            {
                StartCoroutine(Add3());
            }
        }
        else if (Level == 8)
        {
            if (Success)
            {
                StartCoroutine(Add4());
            }
        }
        else if (Level == 9)
        {
            if (Success)
            {
                StartCoroutine(Add5());
            }
        }
        if (stopTime)
        {
            set_time -= Time.deltaTime;
        }
        // Rounds first and then splits. For example, set_time 149.6 rounds to 150, giving 2
        // minutes and 30 seconds, displayed as "02:30".
        float minutes = Mathf.Floor(Mathf.Round(set_time) / 60);
        float seconds = Mathf.Round(set_time) % 60;

        // The fixed leading "0" gives two-digit minutes only while fewer than ten minutes remain.
        timer_Text.text = "0" + minutes + ":" + Mathf.RoundToInt(seconds).ToString("D2");
        // The timeout fires at or below 0.1 s rather than 0, since the display already rounds that
        // value to 0:00.
        if (set_time <= 0.1 && fail == true)
        {
            GameFail();
        }
        // Every level from 0 to 9 goes to LevelComplete. That call clears Success, so this runs
        // once per success.
        if (Success == true)
        {
            if (Level == 0)
            {
                LevelComplete();
            }


            else if (Level == 1)
            {
                LevelComplete();
            }
            else if (Level == 2)
            {
                LevelComplete();
            }
            else if (Level == 3)
            {
                LevelComplete();
            }
            else if (Level == 4)
            {
                LevelComplete();
            }
            else if (Level == 5)
            {
                LevelComplete();
            }
            else if (Level == 6)
            {
                LevelComplete();
            }
            else if (Level == 7)
            {
                LevelComplete();
            }
            else if (Level == 8)
            {
                LevelComplete();
            }
            else if (Level == 9)
            {
                LevelComplete();
            }
        }
    }
    /// <summary>
    /// Hides the HUD buttons, shows the level's goal text, and freezes play via wait. InfoOk undoes
    /// this.
    /// </summary>
    public void Info()
    {
        RccCanvs.enabled = false;
        pausebutton.SetActive(false);
        Settingbutton.SetActive(false);
        camebutton.SetActive(false);
        infobutton.SetActive(false);
        InfoPopUp.SetActive(true);
        if (Level == 0)
        {
            info_Text.text = "Compete with your opponent to win the Race...";
        }
        if (Level == 1)
        {
            info_Text.text = "Go to the finish point before your opponent...";
        }
        if (Level == 2)
        {
            info_Text.text = " Collect atleast 8 coins and reach to the finish point before your opponent";
        }
        if (Level == 3)
        {
            info_Text.text = "Reach to Destination before your opponent...";
        }
        if (Level == 4)
        {
            info_Text.text = "Compete with your opponent and reach to finish point before the opponent...";
        }
        if (Level == 5)
        {
            info_Text.text = "Collect all the coins to win the Game...";
        }
        if (Level == 6)
        {
            info_Text.text = "Avoid from Hurdles and reach to finsh point before the opponent";
        }
        if (Level == 7)
        {
            info_Text.text = "Go to finsh point before your opponent to win...";
        }
        if (Level == 8)
        {
            info_Text.text = "Compete your opponent..";
        }
        if (Level == 9)
        {
            info_Text.text = "Collect all the coins to win";
        }
        wait();
    }
    public void InfoOk()
    {
        RccCanvs.enabled = true;
        Settingbutton.SetActive(true);
        pausebutton.SetActive(true);
        camebutton.SetActive(true);
        InfoPopUp.SetActive(false);
        infobutton.SetActive(true);
        // Cancels the pending freeze if the popup closes within 1.2 s, then forces normal speed in
        // case it already ran.
        StopCoroutine("TimeScaless");
        Time.timeScale = 1;
    }
    /// <summary>
    /// Shows the goal popup 2 s after the cutscene ends, with the HUD hidden. wait freezes play
    /// about 1.2 s later until StartOk.
    /// </summary>
    IEnumerator StartInstruction()
    {
        RccCanvs.enabled = false;
        pausebutton.SetActive(false);
        camebutton.SetActive(false);
        infobutton.SetActive(false);
        Settingbutton.SetActive(false);
        yield return new WaitForSeconds(2f);
        instructionPopUp.SetActive(true);
        if (Level == 0)
        {
            inst_Text.text = "Compete with your opponent to win the Race...";
        }
        if (Level == 1)
        {
            inst_Text.text = "Go to the finish point before your opponent...";
        }
        if (Level == 2)
        {
            inst_Text.text = " Collect atleast 8 coins and reach to the finish point before your opponent";
        }
        if (Level == 3)
        {
            inst_Text.text = "Reach to Destination before your opponent...";
        }
        if (Level == 4)
        {
            inst_Text.text = "Compete with your opponent and reach to finish point before the opponent...";
        }
        if (Level == 5)
        {
            inst_Text.text = "Collect all the coins to win the Game...";
        }
        if (Level == 6)
        {
            inst_Text.text = "Avoid from Hurdles and reach to finsh point before the opponent";
        }
        if (Level == 7)
        {
            inst_Text.text = "Go to finsh point before your opponent to win...";
        }
        if (Level == 8)
        {
            inst_Text.text = "Compete your opponent..";
        }
        if (Level == 9)
        {
            inst_Text.text = "Collect all the coins to win";
        }
        wait();
    }

    public void StartOk()
    {
        ConsoliAds.Instance.ShowInterstitial(12);
        // Starts the countdown in Update.
        stopTime = true;
        if (Input.GetKey(KeyCode.Escape))
        {
            pause.SetActive(true);
        }
        instructionPopUp.SetActive(false);
        StopCoroutine("TimeScaless");
        // The condition covers levels 0 to 9, which are all the levels Start sets up.
        if (Level == 0 || Level == 1 || Level == 2 || Level == 3 || Level == 4 || Level == 6 || Level == 7 || Level == 8 || Level == 5 || Level == 9)
        {
            StartCoroutine(waitStart());
        }
        camebutton.SetActive(true);
        infobutton.SetActive(true);
        pausebutton.SetActive(true);
        Settingbutton.SetActive(true);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Levels 5 and 9 go straight to the HUD and score bar. The others play the three lights one
    /// second apart, about 3.5 s in total, before enabling the vehicle canvas.
    /// </summary>
    IEnumerator waitStart()
    {
        if (Level == 5 || Level == 9)
        {
            RccCanvs.enabled = true;
            GUIOn();
            ScoreBar.gameObject.SetActive(true);
            ScoreBar.sprite = Image[0];
        }
        else
        {
            print("TimeScale" + Time.timeScale);
            yield return new WaitForSeconds(.5f);
            lights[0].GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1f);
            lights[1].GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1f);
            lights[2].GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1f);
            enemyPlayer.GetComponent<RCC_AICarController>().enabled = true;
            enemyPlayer.GetComponent<EneemyCar>().enabled = true;
            RccCanvs.enabled = true;
            if (Level == 2)
            {
                ScoreBar.gameObject.SetActive(true);
                ScoreBar.sprite = Image[0];
            }
            GUIOn();
        }

        // Reached on both paths, so the opponent AI is enabled on every level. On racing levels
        // these lines repeat the enable from the light sequence.
        enemyPlayer.GetComponent<RCC_AICarController>().enabled = true;
        enemyPlayer.GetComponent<EneemyCar>().enabled = true;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Closes the pause panel, cancels any pending freeze, and restores normal time.
    /// </summary>
    public void Resume()
    {
        RccCanvs.enabled = true;
        pause.SetActive(false);
        StopCoroutine("TimeScaless");
        pausebutton.SetActive(true);
        Settingbutton.SetActive(true);
        camebutton.SetActive(true);
        Time.timeScale = 1;

    }
    /// <summary>
    /// Shows an interstitial ad, opens the pause panel with the HUD hidden, and freezes play after
    /// 1.2 s.
    /// </summary>
    public void PauseMenue()
    {
        ConsoliAds.Instance.ShowInterstitial(3);
        RccCanvs.enabled = false;
        pause.SetActive(true);
        Settingbutton.SetActive(false);
        pausebutton.SetActive(false);
        camebutton.SetActive(false);
        wait();
    }
    public void ReStart()
    {



        ConsoliAds.Instance.ShowInterstitial(4);
        // Counts a restart like a failure, so the next GameFail shows the skip popup.
        skipCount++;
        print("Reset" + skipCount);
        Time.timeScale = 1;
        print(skipCount + "Restart");
        // Reloads through the "Loading" scene. The static skipCount survives this reload.
        Application.LoadLevel("Loading");


    }
    public void Levels_Positions()
    {
        CarPlayer.transform.position = LevelPositions[Level].transform.position;
        CarPlayer.transform.rotation = LevelPositions[Level].transform.rotation;
        enemyPlayer.transform.position = VehicalPositions[Level].transform.position;
        enemyPlayer.transform.rotation = VehicalPositions[Level].transform.rotation;
    }
    /// <summary>
    /// Advances saved progress only below level 9, adds 500 to the stored total, and reloads
    /// through "Loading".
    /// </summary>
    public void nextLevel()
    {
        if (Level < 9)
        {
            GetComponent<CLProgress>().updateLevel("Quest", Level);
        }
        Score += 500;
        PlayerPrefs.SetInt("TotalScore", Score);
        game_Success.SetActive(false);
        mainCam.SetActive(true);
        Time.timeScale = 1;
        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// Hides the HUD, clears Success, stops the countdown, and switches the camera from the
    /// vehicle-follow script to the Cameraaa script. The success panel appears 4 s later.
    /// </summary>
    public void LevelComplete()
    {
        GUIOF();
        Success = false;
        stopTime = false;
        mainCam.GetComponent<VehicleCamera>().enabled = false;
        mainCam.GetComponent<Cameraaa>().enabled = true;
        mainCanvs.enabled = false;
        StartCoroutine(SuccessWait());
    }
    IEnumerator SuccessWait()
    {

        yield return new WaitForSeconds(4f);
        game_Success.SetActive(true);

        // Freezes play 1.2 s after the success panel appears.
        wait();
    }
    public void Home()
    {



        ConsoliAds.Instance.ShowInterstitial(5);
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Awards the same 500 points and progress as nextLevel but returns to the main menu. The
    /// progress update after the load call still runs within this method.
    /// </summary>
    public void HomeSuccess()
    {
        ConsoliAds.Instance.ShowInterstitial(5);
        Score = Score + 500;
        PlayerPrefs.SetInt("TotalScore", Score);
        Application.LoadLevel("MainMenu");
        if (Level < 9)
        {
            GetComponent<CLProgress>().updateLevel("Quest", Level);
        }
    }

    public void RateUs()
    {
        // Opens the store listing through a market: URI built from ids.PACKAGE_NAME.
        Application.OpenURL("market://details?id=" + ids.PACKAGE_NAME);


    }

    /// <summary>
    /// Add1 to Add5 each log a tag, wait 1.5 s of scaled time, and show an interstitial with their
    /// own placement number.
    /// </summary>
    IEnumerator Add1()
    {
        Debug.Log("add1");
        yield return new WaitForSeconds(1.5f);
        ConsoliAds.Instance.ShowInterstitial(6);




    }
    IEnumerator Add2()
    {
        Debug.Log("add2");
        yield return new WaitForSeconds(1.5f);
        ConsoliAds.Instance.ShowInterstitial(7);

    }
    IEnumerator Add3()
    {
        Debug.Log("add3");
        yield return new WaitForSeconds(1.5f);

        ConsoliAds.Instance.ShowInterstitial(8);

    }
    IEnumerator Add4()
    {
        Debug.Log("add4");
        yield return new WaitForSeconds(1.5f);

        ConsoliAds.Instance.ShowInterstitial(9);

    }
    IEnumerator Add5()
    {
        Debug.Log("add5");
        yield return new WaitForSeconds(1.5f);

        ConsoliAds.Instance.ShowInterstitial(10);

    }
    public void WatchVideo()
    {


    }
    /// <summary>
    /// Starts a fade to opaque that then fades back. Cutscenes wait 1 s after calling this so their
    /// swaps happen while the overlay fully covers the screen.
    /// </summary>
    public void ImageFade()
    {
        print("AT image Fadere");
        StartCoroutine(CutSceneStarted());
    }
    /// <summary>
    /// Alpha rises by 4 per scaled second, so the overlay reaches full opacity in about a quarter
    /// second. The 0.01 s wait makes roughly one step per frame.
    /// </summary>
    IEnumerator CutSceneStarted()
    {
        yield return null;
        imageFade.gameObject.SetActive(true);
        imageFade.enabled = true;
        CanvasGroup canvasGroup = imageFade.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * 4;
            yield return new WaitForSeconds(0.01f);
        }
        StartCoroutine(ImageUnFade());
    }
    /// <summary>
    /// Holds the opaque overlay for 1 s, then fades it out at the same rate and deactivates it. The
    /// full cycle lasts about 1.5 s.
    /// </summary>
    IEnumerator ImageUnFade()
    {
        yield return new WaitForSeconds(1);
        CanvasGroup canvasGroup = imageFade.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 1f;
        print(canvasGroup.alpha);
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 4;
            yield return new WaitForSeconds(0.01f);
        }
        imageFade.enabled = false;
        imageFade.gameObject.SetActive(false);
    }
    public void GUIOn()
    {
        pausebutton.SetActive(true);
        infobutton.SetActive(true);
        camebutton.SetActive(true);
        Settingbutton.SetActive(true);
        TimerBar.SetActive(true);


    }
    /// <summary>
    /// Starts the coroutine by name so the dismiss handlers can cancel it with
    /// StopCoroutine("TimeScaless").
    /// </summary>
    public void wait()
    {
        StartCoroutine("TimeScaless");
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so after this sets timeScale to 0, timed coroutines stop
    /// advancing until a handler sets it back to 1.
    /// </summary>
    IEnumerator TimeScaless()
    {
        yield return new WaitForSeconds(1.2f);
        Time.timeScale = 0;
    }
    public void GUIOF()
    {
        pausebutton.SetActive(false);
        infobutton.SetActive(false);
        TimerBar.SetActive(false);
        Settingbutton.SetActive(false);
        camebutton.SetActive(false);
        ScoreBar.gameObject.SetActive(false);
    }
    public void cutSceen()
    {
        StartCoroutine(cutSceenCo());
    }
    /// <summary>
    /// Used by levels 0 and 6. It runs two nested sub-shots under child 0, then two flat stages,
    /// and shows Starter and both cars before the last stage is removed.
    /// </summary>
    IEnumerator cutSceenCo()
    {
        yield return new WaitForSeconds(4f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).transform.GetChild(0).gameObject);
        levels[Level].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);

        yield return new WaitForSeconds(4f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        levels[Level].transform.GetChild(1).gameObject.SetActive(true);

        Starter.SetActive(true);
        CarPlayer.SetActive(true);
        enemyPlayer.SetActive(true);
        yield return new WaitForSeconds(4f);
        ImageFade();
        yield return new WaitForSeconds(1f);
        Destroy(levels[Level].transform.GetChild(0).gameObject);
        mainCam.SetActive(true);
        GUIOn();
        StartCoroutine(StartInstruction());
    }
    /// <summary>
    /// Sets Success after 3 s, which Update then turns into an ad and LevelComplete.
    /// </summary>
    IEnumerator GOOD()
    {
        yield return new WaitForSeconds(3f);
        Success = true;
    }
    /// <summary>
    /// Pauses only the countdown while settings are open. Time.timeScale is left unchanged.
    /// </summary>
    public void setingFunc()
    {
        Settingbutton.SetActive(false);
        SettingPoup.SetActive(true);
        stopTime = false;

    }
    public void closeSetting()
    {
        Settingbutton.SetActive(true);
        SettingPoup.SetActive(false);
        // Reopening the settings resumes the countdown regardless of whether it was running
        // before.
        stopTime = true;

    }
    /// <summary>
    /// Unfreezes so the swap can happen, replaces the skip popup with the fail panel, and freezes
    /// again after 1.2 s.
    /// </summary>
    public void skipNo()
    {
        Time.timeScale = 1;
        skipPoup.SetActive(false);
        game_fail.SetActive(true);
        wait();

    }
}
