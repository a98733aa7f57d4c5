/*
 * Builds every NGUI screen of the game in code: the start menu, settings, in-run HUD, pause, shop,
 * results with the role carousel, rating prompt, daily reward panel, dialog and five tutorial
 * hints. It then hangs them all under one GUI root and fills GameGUIManager's fields with the
 * pieces. BuildGui does the whole job and returns the manager. The other methods are small
 * builders it calls. BuildStore also writes the three motor marks into the given HeroSelect. The
 * store's buttons are created in BuildStore and looked up again by name in BuildGui, so the names
 * in the two places must stay identical.
 */
using UnityEngine;

public static partial class GameScene
{
    /// <summary>
    /// The screens and the "GUI" root with GameGUIManager. Every button field sits on an object
    /// named exactly like the field. The screens are made before the root: GameGUIManager.Start
    /// hides them, and the scripts on them have run their own Start by then.
    /// </summary>
    static GameGUIManager BuildGui(GameAudioControler audio, HeroSelect heroSelect)
    {
        // Each screen is created without a parent; all of them are moved under the GUI root in one
        // loop near the end, once that root exists.
        GameObject start = Make("StartGUI", null);
        GameObject cover = Make("Cover", start);
        cover.AddComponent<Renderer>();
        NGUIButtonAction playGame = Button("Button_PlayGame", start);
        NGUIButtonAction more = Button("Button_More", start);
        NGUIButtonAction setting = Button("Button_Setting", start);
        NGUIButtonAction store = Button("Button_Store", start);
        NGUIButtonAction daily = Button("Button_Daily", start);
        daily.gameObject.AddComponent<DailyCover>();
        // The reward badge on the daily button: DailyCover toggles it, and it hides itself
        // unless a reward is waiting.
        GameObject toast = Make("Toast", daily.gameObject);
        toast.AddComponent<DailyToast>();
        toast.AddComponent<UILabel>().text = "daily reward ready";
        NGUIButtonAction exit = Button("Button_Exit", start);
        UILabel coinText = Label("CoinText", start, "0");

        GameObject settingGui = Make("SettingGUI", null);
        // The three sliders get their event receiver and callback names only later, through
        // Slider, once the root they report to exists.
        UISlider bgSlider = Make("BGAudioControlSlider", settingGui).AddComponent<UISlider>();
        UISlider effectSlider = Make("EffectAudioControlSlider", settingGui).AddComponent<UISlider>();
        UISlider sensitivitySlider = Make("SensitivityControlSlider", settingGui).AddComponent<UISlider>();
        // Sensitivity 1.0 is saved as 0.5 + slider value.
        sensitivitySlider.sliderValue = 0.5f;

        GameObject playing = Make("PlayingGUI", null);
        NGUIButtonAction pauseButton = Button("Button_Pause", playing);
        pauseButton.gameObject.AddComponent<BoxCollider>();
        UILabel lifeText = Label("LifeText", playing, "3");
        UILabel scoreText = Label("SoreText", playing, "0");
        UILabel goldText = Label("GoldText", playing, "0");
        UILabel lapText = Label("LapText", playing, "");
        UILabel lapText1 = Label("LapText1", playing, "");
        // The countdown after a hit or a pause shows on its own label.
        Revive revive = Make("Revive", playing).AddComponent<Revive>();
        revive.ReviveSeconds = 3;
        // The label goes on the Revive object itself rather than on a child, so CountdownLabel and
        // the Revive script share one GameObject.
        revive.CountdownLabel = revive.gameObject.AddComponent<UILabel>();

        GameObject pause = Make("PauseGUI", null);
        NGUIButtonAction resume = Button("Button_Resume", pause);
        NGUIButtonAction pauseRestart = Button("Button_Pause_Restart", pause);
        // Named Button_Start although it sits on the pause screen, because each button object
        // carries the name of the GameGUIManager field it fills, here gui.Button_Start.
        NGUIButtonAction toMenu = Button("Button_Start", pause);
        // The array order (score, distance, coins, lap) is the index order GameGUIManager gets in
        // GamePauseText, so reordering these labels changes what each index shows.
        UILabel[] pauseTexts = new UILabel[]
        {
            Label("PauseScore", pause, ""), Label("PauseDistance", pause, ""),
            Label("PauseCoins", pause, ""), Label("PauseLap", pause, ""),
        };
        GameObject dailyPause = Make("DailyPause", pause);
        dailyPause.AddComponent<DailyPause>();
        // Gives DailyPause five labels, PauseDay1 to PauseDay5, reading "next reward: day 1"
        // through "next reward: day 5".
        DayIcons(dailyPause, "PauseDay", "next reward: day ");

        // The store must exist before the lookups below, which find its buttons by name among
        // StoreGUI's direct children.
        GameObject storeGui = BuildStore(heroSelect);

        GameObject role = Make("RoleGUI", null);
        // As with the pause labels, the order is the index order of GameResultText: 0 is score, 1
        // distance and 2 coins.
        UILabel[] results = new UILabel[]
        {
            Label("ResultScore", role, ""), Label("ResultDistance", role, ""), Label("ResultCoins", role, ""),
        };
        UILabel bestScore = Label("PlayerBestScore", role, "");
        UILabel mostCoins = Label("PlayerMostCoins", role, "");
        UILabel farthest = Label("PlayerFarthestDistance", role, "");
        UILabel totalCoins = Label("PlayerTotalCoins", role, "");
        UILabel totalDistance = Label("PlayerTotalDistance", role, "");
        UILabel totalLap = Label("PlayerToatlLap", role, "");
        // The role carousel: slots 2 units apart, the parent slides to -2 * slot.
        GameObject selectParent = Make("PlayerSelectParent", role);
        UICheckbox[] checks = new UICheckbox[5];
        for (int i = 0; i < 5; i++)
        {
            // Role i sits at x = 2 * i inside the parent, so Role3 is at 6, and sliding the parent
            // to -6 (-2 * 3) brings it to the carousel's origin.
            Make("Role" + i, selectParent, 2 * i, 0, 0);
            // The checks are children of RoleGUI, not of the sliding parent, so they stay in place
            // while the roles move; index i of the array goes with Role i.
            checks[i] = Make("PlayerSelectCheck" + i, role).AddComponent<UICheckbox>();
        }
        // Slot 0 starts checked, in step with the lock that starts hidden below.
        checks[0].isChecked = true;
        UISprite playerLock = Make("PlayerLock", role).AddComponent<UISprite>();
        // Slot 0 is always free, so the lock starts hidden.
        playerLock.enabled = false;
        NGUIButtonAction runAgain = Button("Button_RunAgain", role);
        // A plain object, not a button; it reaches GameGUIManager as Button_RunAgainDisable.
        GameObject runAgainDisable = Make("Button_RunAgainDisable", role);
        NGUIButtonAction startDie = Button("Button_Start_Die", role);
        NGUIButtonAction roleLeft = Button("Button_RoleLeft", role);
        NGUIButtonAction roleRight = Button("Button_RoleRight", role);
        NGUIButtonAction roleStart = Button("Button_RoleStart", role);
        NGUIButtonAction roleShop = Button("Button_RoleShop", role);

        GameObject rate = Make("Rate", null);
        NGUIButtonAction rateSure = Button("Button_RateSure", rate);
        NGUIButtonAction rateCancel = Button("Button_RateCancel", rate);
        UISprite rateText = Make("UISpriteText", rate).AddComponent<UISprite>();

        GameObject dailyGui = Make("Daily", null);
        dailyGui.AddComponent<DailyGroup>();
        GameObject day = Make("Day", dailyGui);
        day.AddComponent<DailyDays>();
        // DayDown and DayNext each get five labels, Today1..Today5 and Next1..Next5, under the Day
        // object that holds DailyDays.
        DayIcons(Make("DayDown", day), "Today", "today: day ");
        DayIcons(Make("DayNext", day), "Next", "tomorrow: day ");
        GameObject timer = Make("Timer", dailyGui);
        timer.AddComponent<UILabel>();
        timer.AddComponent<LTimer>();
        NGUIButtonAction dailyExit = Button("ButtonDailyExit", dailyGui);

        GameObject dialog = Make("Dialog", null);
        dialog.AddComponent<LDialog>();
        // The dialog's buttons and text live two levels down, at Dialog/OutGame_Center/offset.
        GameObject offset = Make("offset", Make("OutGame_Center", dialog));
        Make("Button_Yes", offset).AddComponent<LDialogOK>();
        Make("Button_No", offset).AddComponent<LDialogCancle>();
        Label("DialogContent", offset, "");
        Make("Button_DialogMore", offset).AddComponent<LDialogMore>();

        // Each hint is built top-level and deactivated, then joins the other screens under the
        // root in the loop below.
        GameObject guiderJump = Guider("GuiderJumpGUI", "jump!");
        GameObject guiderGlide = Guider("GuiderGlideGUI", "glide!");
        GameObject guiderLeft = Guider("GuiderTurnLeftGUI", "turn left!");
        GameObject guiderRight = Guider("GuiderTurnRightGUI", "turn right!");
        GameObject guiderWave = Guider("GuiderWaveGUI", "steer aside!");

        GameObject root = Make("GUI", null);
        // The root is made last; because setting Transform.parent keeps world position and
        // rotation, moving a screen under it does not shift that screen.
        foreach (GameObject screen in new GameObject[] { start, settingGui, playing, pause, storeGui, role, rate, dailyGui, dialog, guiderJump, guiderGlide, guiderLeft, guiderRight, guiderWave })
        {
            screen.transform.parent = root.transform;
        }
        // If this runs while the engine is loading a level, Awake and OnEnable of the new
        // GameGUIManager wait for the next Step. The field assignments below therefore land before
        // them, and Start, which hides the screens, comes later still.
        GameGUIManager gui = root.AddComponent<GameGUIManager>();
        gui.StartGUIObject = start;
        gui.SettingGUIObject = settingGui;
        gui.PlayingGUIObject = playing;
        gui.PauseGUIObject = pause;
        gui.StoreGUIObject = storeGui;
        gui.RoleGUIObject = role;
        gui.CoverObject = cover;
        gui.RateObject = rate;
        gui.DailyObject = dailyGui;
        gui.DialogObject = dialog;

        gui.Button_PlayGame = playGame;
        gui.Button_More = more;
        gui.Button_Setting = setting;
        gui.Button_Store = store;
        // FindChild looks only at direct children and gives null for an unknown name, so renaming
        // Button_Store_Start in BuildStore, or nesting it deeper, makes GetComponent throw here.
        gui.Button_Store_Start = storeGui.transform.FindChild("Button_Store_Start").GetComponent<NGUIButtonAction>();
        gui.Button_Pause = pauseButton;
        gui.Button_Resume = resume;
        gui.Button_Start = toMenu;
        gui.Button_Start_Die = startDie;
        gui.Button_RunAgain = runAgain;
        gui.Button_Exit = exit;
        gui.Button_Daily = daily;
        gui.ButtonDailyExit = dailyExit;
        gui.Button_Pause_Restart = pauseRestart;
        gui.Button_RoleLeft = roleLeft;
        gui.Button_RoleRight = roleRight;
        gui.Button_RoleStart = roleStart;
        gui.Button_RoleShop = roleShop;
        gui.Button_RateSure = rateSure;
        gui.Button_RateCancel = rateCancel;
        gui.UISpriteText = rateText;
        // These eight names must match the list in BuildStore exactly, spelling included
        // (PropNoEmemy_Buy).
        gui.PropExtractCoin_Buy = storeGui.transform.FindChild("PropExtractCoin_Buy").GetComponent<NGUIButtonAction>();
        gui.PropSpeedUp_Buy = storeGui.transform.FindChild("PropSpeedUp_Buy").GetComponent<NGUIButtonAction>();
        gui.PropNoEmemy_Buy = storeGui.transform.FindChild("PropNoEmemy_Buy").GetComponent<NGUIButtonAction>();
        gui.PropSlowDown_Buy = storeGui.transform.FindChild("PropSlowDown_Buy").GetComponent<NGUIButtonAction>();
        gui.PropGirl_Buy = storeGui.transform.FindChild("PropGirl_Buy").GetComponent<NGUIButtonAction>();
        gui.PropUncle_Buy = storeGui.transform.FindChild("PropUncle_Buy").GetComponent<NGUIButtonAction>();
        gui.PropCat_Buy = storeGui.transform.FindChild("PropCat_Buy").GetComponent<NGUIButtonAction>();
        gui.PropRobot_Buy = storeGui.transform.FindChild("PropRobot_Buy").GetComponent<NGUIButtonAction>();

        gui.AudioControler = audio;
        // Each slider reports to the GUI root under the given function name, so the handlers must
        // be methods with these exact names on a script of the root, such as the GameGUIManager
        // added above.
        gui.BGAudioControlSlider = Slider(bgSlider, root, "BGAudioVomumeSetting");
        gui.EffectAudioControlSlider = Slider(effectSlider, root, "EffectAudioVomumeSetting");
        gui.SensitivityControlSlider = Slider(sensitivitySlider, root, "SensitivitySetting");

        gui.CoinText = coinText;
        gui.LifeText = lifeText;
        gui.SoreText = scoreText;
        gui.GoldText = goldText;
        gui.LapText = lapText;
        gui.LapText1 = lapText1;
        gui.GameResultText = results;
        gui.GamePauseText = pauseTexts;
        gui.PlayerBestScore = bestScore;
        gui.PlayerMostCoins = mostCoins;
        gui.PlayerFarthestDistance = farthest;
        gui.PlayerTotalCoins = totalCoins;
        gui.PlayerTotalDistance = totalDistance;
        gui.PlayerToatlLap = totalLap;

        gui.GuiderJumpGUIObject = guiderJump;
        gui.GuiderGlideGUIObject = guiderGlide;
        gui.GuiderTurnLeftGUIObject = guiderLeft;
        gui.GuiderTurnRightGUIObject = guiderRight;
        gui.GuiderWaveGUIObject = guiderWave;
        gui.PlayerSelectParent = selectParent;
        // Index i of PlayerSelectCheck belongs to carousel slot i, matching Role i under
        // PlayerSelectParent.
        gui.PlayerSelectCheck = checks;
        gui.PlayerLock = playerLock;
        gui.Button_RunAgainDisable = runAgainDisable;
        return gui;
    }

    /// <summary>
    /// The shop (LStore): the motors/props tabs, their panels with StoreItems (a StoreLock child
    /// for each item that must be bought), the coin label, the start button and the old prop
    /// buy buttons.
    /// </summary>
    static GameObject BuildStore(HeroSelect heroSelect)
    {
        GameObject storeGui = Make("StoreGUI", null);
        LStore store = storeGui.AddComponent<LStore>();
        GameObject types = Make("StoreTypes", storeGui);
        store.storeTypes = types.AddComponent<StoreTypes>();

        GameObject motors = Make("MotorsPanel", storeGui);
        motors.AddComponent<MortorsOrProps>();
        // StoreItem returns the item object and each mark is made as its child, one per motor
        // item. Motor1 has price 0, so it gets no lock.
        heroSelect.heroMark1 = Make("HeroMark1", StoreItem("Motor1", motors, StoreItemType.Motor_1, 0));
        heroSelect.heroMark2 = Make("HeroMark2", StoreItem("Motor2", motors, StoreItemType.Motor_2, StoreLock.ITEM_VALUE_MOTOR2));
        heroSelect.heroMark3 = Make("HeroMark3", StoreItem("Motor3", motors, StoreItemType.Motor_3, StoreLock.ITEM_VALUE_MOTOR3));
        GameObject props = Make("PropsPanel", storeGui);
        props.AddComponent<MortorsOrProps>();
        StoreItem("Magnet", props, StoreItemType.Prop_Maget, StoreLock.ITEM_VALUE_PROP_MAGNET);
        StoreItem("Rocket", props, StoreItemType.Prop_Rocket, StoreLock.ITEM_VALUE_PROP_ROCKET);

        // StoreTitle fetches MortorsOrProps from the panel, so each panel must have that component
        // added first, or the title's target is null.
        StoreTitleButton motorsTitle = StoreTitle("MotorsTitle", types, TypeMotorOrProp.Motor, motors);
        StoreTitleButton propsTitle = StoreTitle("PropsTitle", types, TypeMotorOrProp.Prop, props);
        motorsTitle.inverseTarget = propsTitle;
        propsTitle.inverseTarget = motorsTitle;
        store.storeTypes.motors = motorsTitle;
        store.storeTypes.props = propsTitle;

        Label("StoreCoin", storeGui, "0").gameObject.AddComponent<StoreCoinLabel>();
        Button("Button_Store_Start", storeGui);
        // These buttons are kept in no variable; BuildGui finds each one again by name among
        // StoreGUI's direct children and reads its NGUIButtonAction.
        foreach (string name in new string[] { "PropExtractCoin_Buy", "PropSpeedUp_Buy", "PropNoEmemy_Buy", "PropSlowDown_Buy", "PropGirl_Buy", "PropUncle_Buy", "PropCat_Buy", "PropRobot_Buy" })
        {
            Button(name, storeGui);
        }
        return storeGui;
    }

    /// <summary>A shop item; price 0 means no lock (the first motor). The lock shows its price.</summary>
    static GameObject StoreItem(string name, GameObject panel, StoreItemType type, int price)
    {
        GameObject item = Make(name, panel);
        StoreItem storeItem = item.AddComponent<StoreItem>();
        // Example: Motor1 with price 0 gets no lock and thisLock stays unset. Motor2 gets a
        // Motor2Lock child whose label reads "locked, " followed by StoreLock.ITEM_VALUE_MOTOR2. A
        // negative price is treated like 0.
        if (price > 0)
        {
            GameObject lockObject = Make(name + "Lock", item);
            storeItem.thisLock = lockObject.AddComponent<StoreLock>();
            // The lock carries the item's type, not its price; the price appears only in the label
            // text.
            storeItem.thisLock.type = type;
            lockObject.AddComponent<UILabel>().text = "locked, " + price;
        }
        return item;
    }

    static StoreTitleButton StoreTitle(string name, GameObject types, TypeMotorOrProp type, GameObject panel)
    {
        // The title is made under StoreTypes, while its target panel is a sibling of StoreTypes
        // under StoreGUI.
        StoreTitleButton title = Make(name, types).AddComponent<StoreTitleButton>();
        title.type = type;
        title.target = panel.GetComponent<MortorsOrProps>();
        title.beselect = Make("beselect", title.gameObject);
        title.normal = Make("normal", title.gameObject);
        return title;
    }

    static NGUIButtonAction Button(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<NGUIButtonAction>();
    }

    static UISlider Slider(UISlider slider, GameObject receiver, string function)
    {
        // Returns the same slider it was given, so the call can feed a GameGUIManager field
        // directly.
        slider.eventReceiver = receiver;
        slider.functionName = function;
        return slider;
    }

    /// <summary>Icons named prefix1..prefix5, each with a label, for the daily panels.</summary>
    static void DayIcons(GameObject parent, string prefix, string text)
    {
        // Numbering runs 1 to 5, not 0 to 4: prefix "Today" with text "today: day " gives Today1
        // showing "today: day 1" through Today5.
        for (int i = 1; i <= 5; i++)
        {
            Label(prefix + i, parent, text + i);
        }
    }

    /// <summary>A new-player hint, hidden until NewPlayerGuide shows it.</summary>
    static GameObject Guider(string name, string text)
    {
        GameObject guider = Make(name, null);
        Clips(guider, Clip(name));
        guider.AddComponent<UILabel>().text = text;
        guider.active = false;
        return guider;
    }
}
