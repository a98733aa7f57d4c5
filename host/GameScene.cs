using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level 1, the game, as the engine would load it from the scene file: every object the scripts
/// find by name and every field they read. Art and sound are blank placeholders. Objects are
/// made in the order their Start methods must run: the camera first (GameGUIManager reads
/// Camera.mainCamera in Awake), the train producer before the road manager (which may start it),
/// the road pieces, the cars, then the screens.
/// </summary>
public static partial class GameScene
{
    public static void Build()
    {
        PlayerVar playerVar = CarClips();
        GameManager manager = BuildCamera(playerVar);
        GameAudioControler audio = BuildAudio();

        PropManager props = Make("PropManager", null).AddComponent<PropManager>();
        props.GamePropConfig = new List<Prop>
        {
            new Prop { Type = PropType.Magnet, Time = 10 },
            new Prop { Type = PropType.Rocket, Time = 10 },
        };
        Make("RocketManager", null).AddComponent<RocketManager>();
        Make("SpeedEffect", null).AddComponent<AddSpeedEffect>();

        GameObject debug = Make("Debug", null);
        debug.AddComponent<DeltaTime>();
        debug.AddComponent<LShowMassage>();
        debug.AddComponent<LDebug>();

        MyTrainController trains = BuildTrains();
        BuildRoads(trains);
        HeroSelect heroSelect = BuildHeroes(manager, playerVar);
        GameGUIManager gui = BuildGui(audio, heroSelect);

        manager.GUIManager = gui;
        manager.GameAudioManager = audio;
        manager.m_PropManager = props;
    }

    /// <summary>The camera with GameManager (keys, car clips), SmoothFollow and its two clips.</summary>
    static GameManager BuildCamera(PlayerVar playerVar)
    {
        GameObject cam = Make("MainCamera", null, 0, 8, -15);
        cam.transform.rotation = Quaternion.Euler(35, 180, 0);
        cam.AddComponent<Camera>();
        Clips(cam, Clip("Camera_Wave"), Clip("Camera_Start"));
        GameManager manager = cam.AddComponent<GameManager>();
        cam.AddComponent<SmoothFollow>();
        manager.MobileInput = cam.AddComponent<TestFingerEvent>();
        manager.PlayerCoinKey = "PlayerCoin";
        // GameGUIManager reads PropKey[3 + slot] for role slots 1..4: slots 1 and 2 are the
        // second and third motor.
        manager.PropKey = new string[]
        {
            "PropExtractCoin", "PropSpeedUp", "PropNoEnemy", "PropSlowDown",
            GlobalVariables.UnLockedMotor2, GlobalVariables.UnLockedMotor3, "PropCat", "PropRobot",
        };
        manager.PlayerVarManager = playerVar;
        return manager;
    }

    /// <summary>The car clips, shared by GameManager.PlayerVarManager and each car's Animation.</summary>
    static PlayerVar CarClips()
    {
        return new PlayerVar
        {
            RunAnimation = Clip("Run"),
            JumpPoseAnimation = Clip("Jump"),
            DownGroundAnimation = Clip("DownGround"),
            GlideAnimation = Clip("Glide"),
            StandDeadAnimation = Clip("StandDead"),
            RunDeadAnimation = Clip("RunDead"),
            AttackAnimation = Clip("Attack"),
            RunLeftAnimation = Clip("RunLeft"),
            RunRightAnimation = Clip("RunRight"),
            WaitAnimation = Clip("Wait"),
            WaitStartAnimation = Clip("WaitStart"),
            QiBuAnimation = Clip("QiBu"),
            ActionAnimation1 = Clip("Action1"),
            ActionAnimation2 = Clip("Action2"),
            ActionAnimation3 = Clip("Action3"),
            ActionAnimation4 = Clip("Action4"),
            RocketAnimation = Clip("Rocket"),
            RocketFlyAnimation = Clip("RocketFly"),
            RocketEndAnimation = Clip("RocketEnd"),
            // The rate GameManager.GameInit sets for every later run.
            ScoreAddRate = 100,
        };
    }

    /// <summary>Music, effect sources (each on its own child) and the listener.</summary>
    static GameAudioControler BuildAudio()
    {
        GameObject go = Make("GameAudio", null);
        GameAudioControler audio = go.AddComponent<GameAudioControler>();
        go.AddComponent<AudioListener>();
        audio.BackGroundMusic = Sound("BackGroundMusic", go, "Music_Menu");
        audio.BackGroundAudioClip = new AudioClip[] { audio.BackGroundMusic.clip, new AudioClip { name = "Music_Game" } };
        audio.GlideAudio = Sound("GlideAudio", go, "Glide");
        audio.JumpAudio = Sound("JumpAudio", go, "Jump");
        audio.HitGoldAudio = Sound("HitGoldAudio", go, "Coin");
        audio.HitPropAudio = Sound("HitPropAudio", go, "Prop");
        audio.DeadAudio = Sound("DeadAudio", go, "Dead");
        audio.AttackAudio = Sound("AttackAudio", go, "Attack");
        audio.PublicAudio = Sound("PublicAudio", go, "Public");
        audio.EnginAudio = Sound("EnginAudio", go, "Engine");
        audio.PropAudioClips = new AudioClip[] { new AudioClip { name = "Prop_Magnet" }, new AudioClip { name = "Prop_Rocket" } };
        return audio;
    }

    /// <summary>
    /// HeroSelect with the three cars and the begin point; the cars sit on y 0, 30 units before
    /// the start piece's first item point.
    /// </summary>
    static HeroSelect BuildHeroes(GameManager manager, PlayerVar playerVar)
    {
        GameObject go = Make("HeroSelect", null);
        HeroSelect select = go.AddComponent<HeroSelect>();
        manager.AllCharacter = new GameObject[]
        {
            Car("Hero1", go, manager, playerVar),
            Car("HeroRed", go, manager, playerVar),
            Car("hero_biefu", go, manager, playerVar),
        };
        Make("BeginPoint", go, 0, 0.12f, -30);
        return select;
    }

    static GameObject Car(string name, GameObject parent, GameManager manager, PlayerVar v)
    {
        GameObject car = Make(name, parent, 0, 0, -30);
        CharacterControl control = car.AddComponent<CharacterControl>();
        control.m_GameManager = manager;
        car.AddComponent<BoxCollider>();
        Clips(car, v.WaitAnimation, v.RunAnimation, v.JumpPoseAnimation, v.DownGroundAnimation, v.GlideAnimation,
            v.StandDeadAnimation, v.RunDeadAnimation, v.AttackAnimation, v.RunLeftAnimation, v.RunRightAnimation,
            v.WaitStartAnimation, v.QiBuAnimation, v.ActionAnimation1, v.ActionAnimation2, v.ActionAnimation3,
            v.ActionAnimation4, v.RocketAnimation, v.RocketFlyAnimation, v.RocketEndAnimation);
        car.AddComponent<ExhaustPipesSmoke>().CarExhaustPipes = new ParticleEmitter[]
        {
            Make("ExhaustPipeLeft", car, -0.2f, 0.3f, -1).AddComponent<ParticleEmitter>(),
            Make("ExhaustPipeRight", car, 0.2f, 0.3f, -1).AddComponent<ParticleEmitter>(),
        };
        GameObject magnet = Make("MagnetEffect", car);
        magnet.AddComponent<LPlayerMaglet>();
        Make("MagnetRing1", magnet).AddComponent<Renderer>();
        Make("MagnetRing2", magnet).AddComponent<Renderer>();
        control.PlayerEffectVar = new PlayerEffect
        {
            GlideSmook = Make("GlideSmoke", car),
            EatCoin = Make("EatCoinEffect", car),
            PropMagnet = magnet,
            PropProtect = Make("ProtectEffect", car),
            PropRocket = Make("RocketTrail", car).AddComponent<TrailRenderer>(),
        };
        return car;
    }

    // ---- helpers ----

    /// <summary>A new object under parent (none: a root) at the given local position.</summary>
    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static UILabel Label(string name, GameObject parent, string text)
    {
        UILabel label = Make(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static AnimationClip Clip(string name)
    {
        return new AnimationClip { name = name };
    }

    /// <summary>An Animation holding the clips, the first one as its default clip.</summary>
    static Animation Clips(GameObject go, params AnimationClip[] clips)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (AnimationClip clip in clips)
        {
            animation.AddClip(clip, clip.name);
        }
        animation.clip = clips[0];
        return animation;
    }

    static AudioSource Sound(string name, GameObject parent, string clip)
    {
        AudioSource source = Make(name, parent).AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static MyCoin Coin(GameObject parent, float x, float y, float z)
    {
        return Make("Coin", parent, x, y, z).AddComponent<MyCoin>();
    }
}
