/*
 * Runs the game's NGUI screens by switching whole panel objects on and off: start, settings,
 * playing, pause, store, role/result, rate, daily and dialog. Start caches the singleton, loads
 * saved audio and sensitivity settings, shows the first screen and wires the button callbacks.
 * GameStart is the coroutine that begins a run: it plays the camera intro while StartForBeginAni
 * animates and enables the character, then attaches the camera and enables the pause button.
 * Pause, resume and restart work through Time.timeScale and the static cc, which SetPlayer must
 * set before a run starts. The GlobalVariables flags IsShowStartGUI and IsReLoadScene decide which
 * panel ShowStartGUI shows and whether settings sliders save their values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameGUIManager : MonoBehaviour
{
    #region Object
    public GameObject StartGUIObject;
    public GameObject SettingGUIObject;
    public GameObject PlayingGUIObject;
    public GameObject PauseGUIObject;
    public GameObject StoreGUIObject;
    public GameObject RoleGUIObject;
    public GameObject CoverObject;
    public GameObject RateObject;
    public GameObject DailyObject;
    public GameObject DialogObject;
    #endregion

    #region NGUIButtonAction
    //Instance
    public static GameGUIManager instance;
    #endregion

    #region Button
    public NGUIButtonAction Button_PlayGame;
    public NGUIButtonAction Button_More;
    public NGUIButtonAction Button_Setting;
    public NGUIButtonAction Button_Store;
    public NGUIButtonAction Button_Store_Start;

    public NGUIButtonAction Button_Pause;
    public NGUIButtonAction Button_Resume;

    public NGUIButtonAction Button_Start;
    public NGUIButtonAction Button_Start_Die;
    public NGUIButtonAction Button_RunAgain;
    public NGUIButtonAction Button_Exit;
    public NGUIButtonAction Button_Daily;
    public NGUIButtonAction ButtonDailyExit;
    public NGUIButtonAction Button_Pause_Restart;
	#endregion

    #region Sounds
    public GameAudioControler AudioControler;
    public UISlider BGAudioControlSlider;
    public UISlider EffectAudioControlSlider;
    public UISlider SensitivityControlSlider;
    #endregion

    #region Shop
    //Prop
    //button and slider property
    public NGUIButtonAction PropExtractCoin_Buy;
    public NGUIButtonAction PropSpeedUp_Buy;
    public NGUIButtonAction PropNoEmemy_Buy;
    public NGUIButtonAction PropSlowDown_Buy;
    public NGUIButtonAction PropGirl_Buy;
    public NGUIButtonAction PropUncle_Buy;
    public NGUIButtonAction PropCat_Buy;
    public NGUIButtonAction PropRobot_Buy;

    public UISlider[] PropSlider;
    public UILabel[] PropPriceText;
    public UILabel[] PropInfoText;
    public GameObject[] ButtonBuyObject;

    public UILabel CoinText;

	//manager
	GameManager m_GameManager;
    PropManager m_PropManager;

    //player
    public static CharacterControl cc;
    #endregion

    #region Score
    public UILabel LifeText;
    public UILabel SoreText;
    public UILabel GoldText;
    public UILabel LapText;
    public UILabel LapText1;
    /// <summary>
    /// Result labels filled by SetResultText: index 0 holds score, 1 holds distance and 2 holds
    /// coins.
    /// </summary>
    public UILabel[] GameResultText;
    #endregion

    #region Role Select
    //role select
    public NGUIButtonAction Button_RoleLeft;
    public NGUIButtonAction Button_RoleRight;
    public NGUIButtonAction Button_RoleStart;
    public NGUIButtonAction Button_RoleShop;

    //游戏暂停处的UI
    public NGUIButtonAction Button_RateSure;
    public NGUIButtonAction Button_RateCancel;
    public UISprite UISpriteText;

    //引导界面
    public GameObject GuiderJumpGUIObject;
    public GameObject GuiderGlideGUIObject;
    public GameObject GuiderTurnLeftGUIObject;
    public GameObject GuiderTurnRightGUIObject;
    public GameObject GuiderWaveGUIObject;


    /// <summary>
    /// Target local x of PlayerSelectParent in the character picker. It is kept at 0 or a negative
    /// multiple of 2, so the selected index is |TargetPos / 2|; for example, -6 selects index 3.
    /// </summary>
    private float TargetPos;
    /// <summary>
    /// Start value of the slide tween, read from the picker's current x just before each Slide.
    /// </summary>
    private float CurrentPos;
    public GameObject PlayerSelectParent;
    /// <summary>
    /// One checkbox per character index; PlayerSelectCheckBoxControl ticks only the one matching
    /// TargetPos.
    /// </summary>
    public UICheckbox[] PlayerSelectCheck;
    public UISprite PlayerLock;
    public GameObject Button_RunAgainDisable;

    public UILabel[] GamePauseText;

    #endregion

    #region Game Score
    public UILabel PlayerBestScore;
    public UILabel PlayerMostCoins;
    public UILabel PlayerFarthestDistance;
    public UILabel PlayerTotalCoins;

    public UILabel PlayerTotalDistance;
    public UILabel PlayerToatlLap;
    #endregion

    /// <summary>
    /// Start overwrites this with the BoxCollider on Button_Pause. Disabling it blocks pause input
    /// during the intro sequence.
    /// </summary>
    public BoxCollider pauseCollider;
    void Awake()
    {
        // Fetched in Awake so the button handlers and PropKey lookups have it before Start runs.
        m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
    }

    /// <summary>
    /// Caches the player's CharacterControl in the static cc. GameStart, StartForBeginAni, the
    /// resume handler and ScreenLockStart dereference cc, so this must be called before any of
    /// them.
    /// </summary>
    public static void SetPlayer(GameObject player)
    {
        cc = player.GetComponent<CharacterControl>();
    }
    // Use this for initialization
    void Start ()
	{
        GameGUIManager.instance = this;
        m_PropManager = GameObject.Find("PropManager").GetComponent<PropManager>();
        // Saved volumes are applied before ShowStartGUI starts the music, so the first playback
        // already uses the stored level.
        SetDefaultGUIValue();
        ShowStartGUI();
        RegisterButtonEvent();
        BackGroundMusicInit();
        // Reassigns the collider from the pause button itself, replacing any inspector value.
        pauseCollider = Button_Pause.gameObject.GetComponent<BoxCollider>();
        // A pending run-again request skips the menu and starts a run at once. The flag is cleared
        // first so the request is honoured only once.
        if (GlobalVariables.IsRunAgain)
        {
            GlobalVariables.IsRunAgain = false;
            StartCoroutine(GameStart());
        }
        try
        {
            // Random.Range with int bounds excludes the maximum, so result is 1 to 100. With
            // adProb 30 the ad shows for 30 of the 100 values; 0 never shows it and 100 or more
            // always does. Any exception from the lookup or display is caught and ignored, so
            // startup continues.
            int adProb = AdProbality.Instance.GetADProbality("gamestart");
            int result = UnityEngine.Random.Range(1, 101);
            if (result <= adProb)
            {
                AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
            }
        }
        catch (Exception)
        {
        }
     
    }
	
    void OnEnable()
    {
        
    }
    
    /// <summary>
    /// Opens an external link with Application.OpenURL; ShowRateWindowPause reuses it.
    /// </summary>
    public static void More()
    {
        print("more");
        Application.OpenURL("http://list.moreapps.example/android?language=en&tag=crosspromo");
    }
    #region RegisterButtonEvent
    void RegisterButtonEvent()
    {
        Button_More.OnActived = delegate
        {
            More();
        };


        // Play opens the store, the same as Button_Store. The run itself begins from the store's
        // start button.
        Button_PlayGame.OnActived = delegate
        {
            
            ShowGameShop();
        };
        // Leaving the daily screen returns to the start panel and re-shows the banner.
        ButtonDailyExit.OnActived = delegate
        {
            DailyObject.SetActiveRecursively(false);
            StartGUIObject.SetActiveRecursively(true);
             AdunionIns.Instance.ShowBannerAdCs(7);
        };
        Button_Store_Start.OnActived = delegate
        {
            StoreGUIObject.SetActiveRecursively(false);
            StartCoroutine(GameStart());
        };
        Button_Store.OnActived = delegate
        {
            ShowGameShop();
        };
        Button_Setting.OnActived = delegate
        {
            ShowGameSetting();
        };
        Button_Daily.OnActived = delegate
        {
            ShowDailyChange();
        };
        // Time.timeScale is restored because pause sets it to 0. IsShowStartGUI makes ShowStartGUI
        // pick the start panel, and IsReLoadScene stops settings sliders from saving until the
        // settings screen is opened again. The character, roads and game state are reset
        // afterwards.
        Button_Start.OnActived = delegate
        {
            Time.timeScale = 1;
            GlobalVariables.IsShowStartGUI = true;
            GlobalVariables.IsReLoadScene = true;
            ShowStartGUI();
            CharacterControl.instance.ResetAnimationAfterDieed();
			LRoadManager.instance.InitRoads();
			m_GameManager.GameInit();
        };
        // timeScale must be back at 1 before GameStart: its WaitForSeconds steps use scaled time
        // and would never finish at 0.
        Button_Pause_Restart.OnActived = delegate
        {
            CharacterControl.instance.ResetAnimationAfterDieed();
            PauseGUIObject.SetActiveRecursively(false);
            Time.timeScale = 1;
            LRoadManager.instance.InitRoads();
            m_GameManager.GameInit();
            StartCoroutine(GameStart());
        };

        // m_IsAlive is cleared first so the pause handler ignores presses while the game resets
        // and the store opens.
        Button_RoleShop.OnActived = delegate
        {
            CharacterControl.instance.m_IsAlive = false;
            CharacterControl.instance.ResetAnimationAfterDieed();
            Time.timeScale = 1;
            GlobalVariables.IsShowStartGUI = true;
            GlobalVariables.IsReLoadScene = true;
            LRoadManager.instance.InitRoads();
            m_GameManager.GameInit();
            LStore.instance.ActiveThis();
            GlobalVariables.IsShowStartGUI = true;
            RoleGUIObject.SetActiveRecursively(false);
        };

        Button_Exit.OnActived = delegate
        {
            ShowExitWindow(true);
        };
    }
    #endregion

    #region Button Action
    /// <summary>
    /// Restart from the result panel; it follows the same reset order as the pause-menu restart.
    /// </summary>
    public void GameOverRestart()
    {
        RoleGUIObject.SetActiveRecursively(false);
        CharacterControl.instance.ResetAnimationAfterDieed();
        Time.timeScale = 1;
        LRoadManager.instance.InitRoads();
        m_GameManager.GameInit();
        StartCoroutine(GameStart());
    }

    /// <summary>
    /// Returns to the start screen after game over, the same steps as Button_Start with the
    /// character also marked not alive.
    /// </summary>
    public void GameOverToCover()
    {
        CharacterControl.instance.m_IsAlive = false;
        CharacterControl.instance.ResetAnimationAfterDieed();
        Time.timeScale = 1;
        GlobalVariables.IsShowStartGUI = true;
        GlobalVariables.IsReLoadScene = true;
        ShowStartGUI();
        LRoadManager.instance.InitRoads();
        m_GameManager.GameInit();     
    }
    /// <summary>
    /// Always plays the background music and enables the AudioListener. The panel shown depends on
    /// IsShowStartGUI: true shows the start panel, false shows the role/result panel and also hides
    /// the dialog.
    /// </summary>
    public void ShowStartGUI()
    {
        AudioControler.BackGroundMusic.Play();
        AudioControler.gameObject.GetComponent<AudioListener>().enabled = true;
        if (GlobalVariables.IsShowStartGUI)
        {
            SettingGUIObject.SetActiveRecursively(false);
            PlayingGUIObject.SetActiveRecursively(false);
            PauseGUIObject.SetActiveRecursively(false);
            StoreGUIObject.SetActiveRecursively(false);
            RoleGUIObject.SetActiveRecursively(false);
            RateObject.SetActiveRecursively(false);
            DailyObject.SetActiveRecursively(false);
            StartGUIObject.SetActiveRecursively(true);
             AdunionIns.Instance.ShowBannerAdCs(7);
        }
        else
        {
            SettingGUIObject.SetActiveRecursively(false);
            PlayingGUIObject.SetActiveRecursively(false);
            PauseGUIObject.SetActiveRecursively(false);
            StoreGUIObject.SetActiveRecursively(false);
            StartGUIObject.SetActiveRecursively(false);
            RateObject.SetActiveRecursively(false);
            DailyObject.SetActiveRecursively(false);
            RoleGUIObject.SetActiveRecursively(true);
            DialogObject.SetActiveRecursively(false);
             AdunionIns.Instance.ShowBannerAdCs(7);
        }
    }

    /// <summary>
    /// Clearing IsReLoadScene lets the three settings slider handlers apply and save changes.
    /// Renderers under the start panel are switched off before the panel is deactivated.
    /// </summary>
    public void ShowGameSetting()
    {
        GlobalVariables.IsReLoadScene = false;
		SetRenderActiveRecursively(StartGUIObject, false);
		StartGUIObject.SetActiveRecursively(false);
		SettingGUIObject.SetActiveRecursively(true);
    }

    //暂停用户屏幕点击事件
    public void CanclePauseCollider()
    {
        pauseCollider.enabled = false;
    }
    public void ActivePauseCollider()
    {
        pauseCollider.enabled = true;
    }
    /// <summary>
    /// Intro timeline from the call: at 0 s the camera intro starts. At 4 s the wait animation
    /// plays, and at 4.6 s the character is enabled and jumps. At 5 s the camera starts following
    /// cc. At 5.2 s the run animation plays, and at 6 s pause input is re-enabled.
    /// </summary>
    public IEnumerator GameStart()
    {
        MyTrainController.instance.ResetAll();
        print("game start");
        // Forces any rocket state left from a previous run into ST_OVER.
        if (!RocketManager.instance.TestState(RocketManager.ST_OVER))
        {
            RocketManager.instance.SetSatate(RocketManager.ST_OVER);
        }
        ///////////清除金币记录
        CharacterControl.instance.ResetCoinsGameRun();
        // Pause stays disabled through the intro so the run cannot be paused while the character
        // is not yet playable.
        pauseCollider.enabled = false;
        // Clip 1 is the in-run track; BackGroundMusicInit switches back to clip 0 for the menus.
        AudioControler.BackGroundMusic.clip = AudioControler.BackGroundAudioClip[1];
        AudioControler.BackGroundMusic.Play();
        PlayingGUIObject.SetActiveRecursively(true);
        StartGUIObject.SetActiveRecursively(false);
        Animation camAni = Camera.mainCamera.GetComponent<Animation>();
        camAni.clip = camAni.GetClip("Camera_Start");
        camAni.Play("Camera_Start");
        // Runs in parallel with this coroutine; the two are timed against each other by the waits
        // below.
        StartCoroutine(StartForBeginAni());
        yield return new WaitForSeconds(4f);
        yield return new WaitForSeconds(1f);
        Camera.mainCamera.GetComponent<SmoothFollow>().target = cc.gameObject.transform;

        
        HeroSelect.instance.ResetRotate();
        yield return new WaitForSeconds(1f);
        
        pauseCollider.enabled = true;
        // The pause handler is assigned only once the intro has finished. It pauses only a living
        // character, so presses during death or revive are ignored. Each pause also rolls the
        // "gamepause" ad chance, swallowing any exception.
        Button_Pause.OnActived = delegate()
        {
            if (CharacterControl.instance.m_IsAlive)
            {
                print("hero is alive");
                ShowGamePause();
                try
                {
                    int adProb = AdProbality.Instance.GetADProbality("gamepause");
                    int result = UnityEngine.Random.Range(1, 101);
                    if (result <= adProb)
                    {
                        AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
                    }
                }
                catch (Exception)
                {
                }
              
            }
        };
    }

    /// <summary>
    /// Character side of the intro: engine sound, wait pose, start pose and then the run animation.
    /// It also resets per-run state: heroIsDead false, lap 1, barrier count 0, road lap 0.
    /// </summary>
    IEnumerator StartForBeginAni()
    {
        GameAudioControler.instance.PlayEngin();
        yield return new WaitForSeconds(4f);
        CharacterControl.instance.animation.Play(CharacterControl.instance.m_GameManager.PlayerVarManager.WaitStartAnimation.name);
        yield return new WaitForSeconds(0.6f);
        CharacterControl.instance.animation.Play(CharacterControl.instance.m_GameManager.PlayerVarManager.QiBuAnimation.name);
        //start game
        LColliderBarrier.heroIsDead = false;
        cc.enabled = true;
        cc.m_IsAlive = true;
        HeroSelect.instance.RefreshLife();
        cc.m_GameManager.PlayerVarManager.Lap = 1;
        cc.m_GameManager.BarrierCount = 0;
        LRoadManager.CurLap = 0;
        cc.JumpUpBegin();
        yield return new WaitForSeconds(0.6f);
        CharacterControl.instance.animation.Play(CharacterControl.instance.m_GameManager.PlayerVarManager.RunAnimation.name);
    }

    /// <summary>
    /// The resume handler is reassigned on every pause. Resuming clears m_IsAlive, starts
    /// Revive.instance.StartAnimation, re-enables the static cc, restores timeScale and swaps the
    /// panels back.
    /// </summary>
    public void ShowGamePause()
    {
        Button_Resume.OnActived = delegate()
        {
            CharacterControl.instance.m_IsAlive = false;
            StartCoroutine(Revive.instance.StartAnimation());
            cc.enabled = true;
            Time.timeScale = 1;
            PlayingGUIObject.SetActiveRecursively(true);
            PauseGUIObject.SetActiveRecursively(false);
            AudioControler.BackGroundMusic.Play();
            GameAudioControler.instance.PlayEngin();
             AdunionIns.Instance.ShowBannerAdCs(7);
        };
        
        // Pausing depends on an object named "Player". If none is found, nothing is frozen and no
        // panel changes, but the resume handler is still set.
        GameObject ObjectPlayer = GameObject.Find("Player");

        if (ObjectPlayer)
        {
            // This local cc shadows the static cc; both are meant to refer to the same player
            // component.
            CharacterControl cc = ObjectPlayer.GetComponent<CharacterControl>();
            cc.enabled = false;
            // timeScale 0 freezes scaled time and physics; every resume or restart path sets it
            // back to 1.
            Time.timeScale = 0;
            PlayingGUIObject.SetActiveRecursively(false);
            PauseGUIObject.SetActiveRecursively(true);
            AudioControler.BackGroundMusic.Pause();
            GameAudioControler.instance.PauseEngin();
        }
    }

    /// <summary>
    /// Freezes the game like ShowGamePause but leaves the panels and engine sound alone.
    /// ScreenLockStart undoes it.
    /// </summary>
    public void ScreenLockPause()
    {
        GameObject ObjectPlayer = GameObject.Find("Player");

        if (ObjectPlayer)
        {
            CharacterControl cc = ObjectPlayer.GetComponent<CharacterControl>();
            cc.enabled = false;
            Time.timeScale = 0;
            AudioControler.BackGroundMusic.Pause();
        }
    }
    /// <summary>
    /// Counterpart of ScreenLockPause; it uses the same revive path as the pause menu's resume.
    /// </summary>
    public void ScreenLockStart()
    {
        CharacterControl.instance.m_IsAlive = false;
        StartCoroutine(Revive.instance.StartAnimation());
        cc.enabled = true;
        Time.timeScale = 1;
        
        AudioControler.BackGroundMusic.Play();
    }
    public void ShowGamePauseScoreText(int score, int distance, int coin, int lap)
    {
        AdunionIns.Instance.ShowBannerAdCs(7);
    }

    /// <summary>
    /// The result screen is the role panel. Menu music is restored, and the "gamegift" ad chance is
    /// rolled, swallowing any exception.
    /// </summary>
    public void ShowGameResult()
    {
        SettingGUIObject.SetActiveRecursively(false);
        PlayingGUIObject.SetActiveRecursively(false);
        PauseGUIObject.SetActiveRecursively(false);
        StoreGUIObject.SetActiveRecursively(false);
        StartGUIObject.SetActiveRecursively(false);
        RoleGUIObject.SetActiveRecursively(true);

        BackGroundMusicInit();
        try
        {
            int adProb = AdProbality.Instance.GetADProbality("gamegift");
            int result = UnityEngine.Random.Range(1, 101);
            if (result <= adProb)
            {
                AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
            }
        }
        catch (Exception)
        {
        }
    }

    public void SetResultText(int score, int distance, int coin, int lap)
    {
        GameResultText[0].text = score.ToString();
        GameResultText[1].text = distance.ToString();
        GameResultText[2].text = coin.ToString();
    }
    #endregion

    #region GUI Event Handler
    //Player Select
    void InitStatus()
    {
        // Does nothing while a slide is still in progress, meaning x is more than 0.1 from
        // TargetPos. Otherwise it loads the saved index, or 0 if none is saved; a saved 2 gives
        // TargetPos -4.
        if (Mathf.Abs(TargetPos - PlayerSelectParent.transform.localPosition.x) > 0.1f)
        {
            return;
        }
        int index = 0;
        if (PlayerPrefs.HasKey(GlobalVariables.PlayerSelectedID))
        {
            index = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerSelectedID)[0];
        }
        TargetPos = index * -2;
        foreach (var box in PlayerSelectCheck)
        {
            box.isChecked = false;
        }
        PlayerSelectCheck[index].isChecked = true;
        Slide();
    }
    /// <summary>
    /// Any running "value" tween on this object is stopped first, so two tweens do not drive
    /// ApplySlide at once. The checkboxes update immediately from TargetPos, before the 0.8 s slide
    /// ends.
    /// </summary>
    void Slide()
    {
        CurrentPos = PlayerSelectParent.transform.localPosition.x;
        iTween.Stop(gameObject, "value");
        iTween.ValueTo(gameObject, iTween.Hash("time", 0.8f, "from", CurrentPos, "to", TargetPos, "easetype", iTween.EaseType.easeInOutExpo, "onupdate", "ApplySlide"));
        PlayerSelectCheckBoxControl();
    }
    /// <summary>
    /// Called by iTween on every update; y and z are held at 0.
    /// </summary>
    void ApplySlide(float position)
    {
        PlayerSelectParent.transform.localPosition = new Vector3(position, 0, 0);
    }
    /// <summary>
    /// Ignored mid-slide. It moves one step toward index 0, adding 2 to TargetPos, only while x is
    /// at most -1.5. For example, x -4 (index 2) goes to -2 (index 1); at x 0 nothing happens.
    /// </summary>
    public void NextPlayer()
    {
        if (Mathf.Abs(TargetPos - PlayerSelectParent.transform.localPosition.x) > 0.1f)
        {
            return;
        }

        if (PlayerSelectParent.transform.localPosition.x <= -1.5f)
        {			
            TargetPos += 2;
            Slide();
        }
    }

    /// <summary>
    /// Ignored mid-slide. It moves one step to a higher index while x is at least -6.5. At x -6
    /// (index 3) it goes to -8 (index 4); at -8 it stops, so index 4 is the last reachable one.
    /// </summary>
    public void PrePlayer()
    {
        if (Mathf.Abs(TargetPos - PlayerSelectParent.transform.localPosition.x) > 0.1f)
        {
            return;
        }
        if (PlayerSelectParent.transform.localPosition.x >= -6.5f)
        {
            TargetPos += -2;
            Slide();
        }
    }

    public void PlayerSelectCheckBoxControl()
    {
        foreach (var box in PlayerSelectCheck)
        {
            box.isChecked = false;
        }
        // The conversion relies on TargetPos being a whole even number. For example, -6 / 2 = -3,
        // whose absolute value 3 prints as "3" and parses back to 3. A fractional value would make
        // int.Parse throw.
        int index = int.Parse(Mathf.Abs(TargetPos / 2).ToString());
        PlayerSelectCheck[index].isChecked = true;
		
        // Index 0 is always unlocked and saved as the selection. Any other index counts as
        // unlocked only if PlayerPrefs has PropKey[3 + index]; index 2 checks PropKey[5].
        if (index == 0)
        {
            PlayerLock.enabled = false;
            Button_RunAgain.gameObject.SetActiveRecursively(true);
            PlayerPrefsX.SetIntArray(GlobalVariables.PlayerSelectedID, new int[] { index });
            return;
        }
        else
        {
            if (PlayerPrefs.HasKey(m_GameManager.PropKey[3 + index]))
            {

                PlayerLock.enabled = false;
                Button_RunAgain.gameObject.SetActiveRecursively(true);
                PlayerPrefsX.SetIntArray(GlobalVariables.PlayerSelectedID, new int[] { index });
                return;
            }
            else
            {
                // A locked character shows the lock and hides the run button; the previously saved
                // selection is kept.
                PlayerLock.enabled = true;
                Button_RunAgain.gameObject.SetActiveRecursively(false);
            }
        }
    }

    public void ShowGameShop()
    {
        StartGUIObject.SetActiveRecursively(false);
        LStore.instance.ActiveThis();
         AdunionIns.Instance.ShowBannerAdCs(7);
    }

    public void SetNormalPropStatus(int propID, float sliderValue, string coin, bool isFirstBuy, List<Prop> GamePropConfig)
    {
    }

    public void SetPlayerPropStatus(int propID, List<Prop> GamePropConfig)
    {
    }
    #endregion

    #region Dialog
    /// <summary>
    /// The dialog type is set before ShowDialog is called. The "gameexit" ad chance is rolled with
    /// the same 1 to 100 test.
    /// </summary>
    public void ShowExitWindow(bool show)
    {
        LDialog.instance.Type = DialogType.Dialog_Exit_Game;
        LDialog.instance.ShowDialog();
        try
        {
            int adProb = AdProbality.Instance.GetADProbality("gameexit");
            int result = UnityEngine.Random.Range(1, 101);
            if (result <= adProb)
            {
                AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
            }
        }
        catch (Exception)
        {
        }
    }

    public void ShowRateWindow()
    {
        LDialog.instance.Type = DialogType.Dialog_Rating;
        LDialog.instance.ShowDialog();
    }
    /// <summary>
    /// Opens the same external link as More rather than a rating dialog.
    /// </summary>
    public void ShowRateWindowPause()
    {
        More();
    }
    /// <summary>
    /// Shows the game-over rating dialog and hides the result panel behind it.
    /// </summary>
    public void ShowRateWindowGameOver()
    {
        LDialog.instance.Type = DialogType.Dialog_Rating_GameOver;
        LDialog.instance.ShowDialog();
        RoleGUIObject.SetActiveRecursively(false); 
    }
    public void ShowGameOverRunAgain()
    { 
    }
    /// <summary>
    /// Hides the six main panels; the rate, daily and dialog objects are left as they are.
    /// </summary>
    public void ShowGameScore()
    {
        StartGUIObject.SetActiveRecursively(false);
        SettingGUIObject.SetActiveRecursively(false);
        PlayingGUIObject.SetActiveRecursively(false);
        PauseGUIObject.SetActiveRecursively(false);
        StoreGUIObject.SetActiveRecursively(false);
        RoleGUIObject.SetActiveRecursively(false);
    }
    public void SetGameScore(int bestscore, int mostcoins, int fdistance, int totalcoins, int totaldis, int totalLap)
    {
        PlayerBestScore.text = bestscore.ToString();
        PlayerMostCoins.text = mostcoins.ToString();
        PlayerFarthestDistance.text = fdistance.ToString();
        PlayerTotalCoins.text = totalcoins.ToString();
        PlayerTotalDistance.text = totaldis.ToString();
        PlayerToatlLap.text = totalLap.ToString();
    }
#endregion

    /// <summary>
    /// 金币文本区域的内容
    /// </summary>
    public void CoinTextShow(int coinValue)
    {
        CoinText.text = coinValue.ToString();
    }
    /// <summary>
    /// Clears the daily toast flag and hides the start panel before refreshing the daily list.
    /// </summary>
    public void ShowDailyChange()
    {
        DailyToast.NeadToast = false;
        StartGUIObject.SetActiveRecursively(false);
        DailyObject.GetComponent<DailyGroup>().Refresh();
         AdunionIns.Instance.ShowBannerAdCs(7);
    }

    /// <summary>
    /// HUD setters use the default ToString formatting of their arguments.
    /// </summary>
    public void ShowGameScore(float score)
    {
        SoreText.text = score.ToString();
    }

    public void ShowGameGold(float gold)
    {
        GoldText.text = gold.ToString();
    }

    public void ShowGameLife(int life)
    {
        LifeText.text = life.ToString();
    }

    public void ShowGameMeter(float meter)
    {
        
    }
    /// <summary>
    /// Toggles renderers only, so the objects stay active. GetComponentsInChildren includes go
    /// itself and, by default, only active children.
    /// </summary>
    private void SetRenderActiveRecursively(GameObject go, bool enable)
    {
        Transform[] tsList = go.GetComponentsInChildren<Transform>();
        foreach (Transform ts in tsList)
        {
            if (ts.renderer)
            {
                ts.renderer.enabled = enable;
            }
        }
    }

    #region Setting
    /// <summary>
    /// Settings with no saved key keep their inspector defaults. Sensitivity is stored 0.5 above
    /// the slider value: a stored 1.2 puts the slider at 0.7, and SensitivitySetting reverses the
    /// offset.
    /// </summary>
    void SetDefaultGUIValue()
    {
        if (PlayerPrefs.HasKey(GlobalVariables.BGAudioVolume))
        {
            BGAudioControlSlider.sliderValue = PlayerPrefsX.GetFloatArray(GlobalVariables.BGAudioVolume)[0];
            AudioControler.BackGroundMusic.audio.volume = BGAudioControlSlider.sliderValue;
        }
        if (PlayerPrefs.HasKey(GlobalVariables.EffectAudioVolume))
        {
            EffectAudioControlSlider.sliderValue = PlayerPrefsX.GetFloatArray(GlobalVariables.EffectAudioVolume)[0];
            SetEffectVolume(EffectAudioControlSlider.sliderValue);
        }
        if (PlayerPrefs.HasKey(GlobalVariables.Sensitivity))
        {
            SensitivityControlSlider.sliderValue = (PlayerPrefsX.GetFloatArray(GlobalVariables.Sensitivity)[0] - 0.5f);
            GlobalVariables.SensitivityValue = PlayerPrefsX.GetFloatArray(GlobalVariables.Sensitivity)[0];
        }
    }

    /// <summary>
    /// Returns without applying or saving while IsReLoadScene is set or within the first 2 s after
    /// startup. Because ShowGameSetting clears the flag, volume changes are stored only after the
    /// settings screen has been opened.
    /// </summary>
    void BGAudioVomumeSetting()
    {
        if (GlobalVariables.IsReLoadScene || Time.time < 2)
        {
            return;
        }
        float valume = BGAudioControlSlider.sliderValue;
        AudioControler.BackGroundMusic.audio.volume = valume;
        PlayerPrefsX.SetFloatArray(GlobalVariables.BGAudioVolume, new float[] { valume });
    }
    void EffectAudioVomumeSetting()
    {
        if (GlobalVariables.IsReLoadScene || Time.time < 2)
        {
            return;
        }
        float valume = EffectAudioControlSlider.sliderValue;
        SetEffectVolume(valume);
        PlayerPrefsX.SetFloatArray(GlobalVariables.EffectAudioVolume, new float[] { valume });
    }

    /// <summary>
    /// One volume drives all seven effect sources; background music is set separately.
    /// </summary>
    void SetEffectVolume(float valume)
    {
        AudioControler.GlideAudio.audio.volume = valume;
        AudioControler.JumpAudio.audio.volume = valume;
        AudioControler.HitGoldAudio.audio.volume = valume;
        AudioControler.HitPropAudio.audio.volume = valume;
        AudioControler.DeadAudio.audio.volume = valume;
        AudioControler.AttackAudio.audio.volume = valume;
        AudioControler.PublicAudio.audio.volume = valume;
    }

    /// <summary>
    /// Same guard as the volume handlers. The 0.5 offset maps slider 0..1 to sensitivity 0.5..1.5;
    /// for example, a slider at 0.3 stores 0.8.
    /// </summary>
    void SensitivitySetting()
    {
        if (GlobalVariables.IsReLoadScene || Time.time < 2)
        {
            return;
        }
        float valume = SensitivityControlSlider.sliderValue;
        valume = 0.5f + valume;
        Debug.Log(valume);
        GlobalVariables.SensitivityValue = valume;
        PlayerPrefsX.SetFloatArray(GlobalVariables.Sensitivity, new float[] { valume });
    }
    #endregion
    
    /// <summary>
    /// Derived from TargetPos in the same way as PlayerSelectCheckBoxControl, so it can return a
    /// locked index that was never saved.
    /// </summary>
    public int GetCurrentSelectedPlayer()
    {
        return int.Parse(Mathf.Abs(TargetPos / 2).ToString());
    }
    
    /// <summary>
    /// Detaching SmoothFollow first keeps the camera from being pulled back to the player. It then
    /// places the camera at a fixed menu pose before playing "Camera_Wave".
    /// </summary>
    public void CameraInit()
    {
        Camera.mainCamera.GetComponent<SmoothFollow>().target = null;
        Transform camTs = Camera.mainCamera.transform;
        Quaternion camRotation = new Quaternion();
        camRotation.eulerAngles = new Vector3(35, 180, 0);
        camTs.rotation = camRotation;
        camTs.position = new Vector3(0, 8, -15);
        Animation aniCam = camTs.GetComponent<Animation>();
        aniCam.clip = aniCam.GetClip("Camera_Wave");
        aniCam.Play();
    }
    
    /// <summary>
    /// Clip 0 is the menu track, used at startup and on the result screen.
    /// </summary>
    public void BackGroundMusicInit()
    {
        print("BackGroundMusicInit");
        AudioControler.BackGroundMusic.clip = AudioControler.BackGroundAudioClip[0];
        AudioControler.BackGroundMusic.Play();
    }
}
