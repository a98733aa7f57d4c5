using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The engine's part: loads level 0 (level 1 is built when its load completes) and hands typed
/// commands to the scripts the way the engine would deliver clicks, input, triggers and
/// visibility events.
/// </summary>
public static class Host
{
    const float Frame = 1 / 30f;

    public static void Boot()
    {
        Engine.Clear();
        Engine.Levels[1] = GameScene.Build;
        LoadingScene.Build();
    }

    /// <summary>The scene of the project's test scripts, woken and started by its first frame.</summary>
    public static void BootSceneTests()
    {
        Engine.Clear();
        GameScene.BuildSceneTests();
        Engine.Step(Frame);
    }

    /// <summary>
    /// Runs one command and prints its effect; every command but wait and show is followed by one
    /// frame so its effect lands.
    /// </summary>
    public static void Execute(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        string command = words[0];
        string name = words.Length > 1 ? words[1] : "";
        if ((command == "send" || command == "slide" || command == "axis") && words.Length < 3)
        {
            output.WriteLine(command + " needs a name and a value");
            return;
        }
        GameObject target = GameObject.Find(name);
        switch (command)
        {
            case "wait":
                Engine.Run(Number(name));
                output.WriteLine("waited " + name + " s, time " + Time.time.ToString("F2"));
                return;
            case "show":
                Show(output);
                return;
            case "quit":
                output.WriteLine("quit");
                return;
            case "axis":
                Input.SetAxis(name, Number(words[2]));
                output.WriteLine("axis " + name + " = " + words[2]);
                break;
            case "press":
                Input.PressButton(name);
                output.WriteLine("pressed " + name);
                break;
            case "trigger":
                if (GameObject.Find("Player") == null)
                {
                    output.WriteLine("no active object Player");
                    break;
                }
                target = Nearest(name);
                if (target == null)
                {
                    output.WriteLine("no active object " + name);
                    break;
                }
                output.WriteLine("triggered " + name + " at " + Position(target.transform.position));
                target.SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
                break;
            case "click":
            case "send":
            case "slide":
            case "visible":
            case "invisible":
                if (target == null)
                {
                    output.WriteLine("no active object " + name);
                    break;
                }
                if (command == "click" && target.GetComponent<Collider>() != null && !target.GetComponent<Collider>().enabled)
                {
                    // The widget camera only reaches widgets through an enabled collider.
                    output.WriteLine(name + " takes no clicks: its collider is off");
                }
                else if (command == "click")
                {
                    target.SendMessage("OnClick");
                    output.WriteLine("clicked " + name);
                }
                else if (command == "send")
                {
                    target.SendMessage(words[2]);
                    output.WriteLine("sent " + words[2] + " to " + name);
                }
                else if (command == "slide")
                {
                    UISlider slider = target.GetComponent<UISlider>();
                    slider.sliderValue = Number(words[2]);
                    output.WriteLine(name + " = " + slider.sliderValue.ToString("F2"));
                }
                else
                {
                    target.SendMessage(command == "visible" ? "OnBecameVisible" : "OnBecameInvisible");
                    output.WriteLine(command + " " + name);
                }
                break;
            default:
                output.WriteLine("unknown command " + command);
                return;
        }
        Engine.Step(Frame);
    }

    /// <summary>
    /// The active screens, every active label, the player (position, lives, alive, clip) or, with
    /// no player, every object's position and parent, the time and the texts drawn by OnGUI.
    /// </summary>
    static void Show(TextWriter output)
    {
        GameObject guiObject = GameObject.Find("GUI");
        if (guiObject != null)
        {
            GameGUIManager gui = guiObject.GetComponent<GameGUIManager>();
            string screens = "";
            foreach (GameObject screen in new GameObject[] { gui.StartGUIObject, gui.SettingGUIObject, gui.PlayingGUIObject, gui.PauseGUIObject, gui.StoreGUIObject, gui.RoleGUIObject, gui.CoverObject, gui.RateObject, gui.DailyObject, gui.DialogObject })
            {
                if (screen.active)
                {
                    screens += " " + screen.name;
                }
            }
            output.WriteLine("screens:" + screens);
        }
        string labels = "";
        foreach (GameObject go in Engine.Objects)
        {
            UILabel label = go.GetComponent<UILabel>();
            if (go.active && label != null)
            {
                labels += " " + go.name + "=" + label.text;
            }
        }
        output.WriteLine("labels:" + labels);
        GameObject player = GameObject.Find("Player");
        if (player != null)
        {
            output.WriteLine("player: " + Position(player.transform.position) + " life " + PlayerVar.Life
                + " alive " + CharacterControl.instance.m_IsAlive + " clip " + player.animation.lastPlayed);
        }
        else
        {
            // The test-scripts scene: where each object stands and under which parent.
            foreach (GameObject go in Engine.Objects)
            {
                Transform parent = go.transform.parent;
                output.WriteLine(go.name + " " + Position(go.transform.position) + " parent " + (parent == null ? "none" : parent.name));
            }
        }
        output.WriteLine("time: " + Time.time.ToString("F2"));
        output.WriteLine("gui: " + string.Join(" | ", GUI.Texts));
    }

    /// <summary>The active object of that name nearest to the player: several pieces share names.</summary>
    static GameObject Nearest(string name)
    {
        Vector3 from = GameObject.Find("Player").transform.position;
        GameObject best = null;
        foreach (GameObject go in Engine.Objects)
        {
            if (go.active && go.name == name && (best == null || Vector3.Distance(go.transform.position, from) < Vector3.Distance(best.transform.position, from)))
            {
                best = go;
            }
        }
        return best;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static string Position(Vector3 v)
    {
        return "(" + v.x.ToString("F2") + ", " + v.y.ToString("F2") + ", " + v.z.ToString("F2") + ")";
    }
}
