// Stand-in for the engine's services: Time, Debug, Input, GUI, Screen, Application, Resources,
// TextAsset, PlayerPrefs and the yield instructions. Nothing is drawn; input is what the host sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;

        /// <summary>Scaled time since the start, in seconds.</summary>
        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Axes and buttons as the host set them.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static HashSet<string> s_Pressed = new HashSet<string>();
        static HashSet<string> s_Down = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis the host never set reads 0 in this stub, while Unity throws for an axis that
            // is not set up in its input settings.
            return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetButtonDown(string buttonName)
        {
            // A button that was never pressed or defined reads false here instead of throwing as
            // in Unity.
            return s_Down.Contains(buttonName);
        }

        public static void SetAxis(string axisName, float value)
        {
            s_Axes[axisName] = value;
        }

        /// <summary>The button reads as pressed down during the next frame only.</summary>
        public static void PressButton(string buttonName)
        {
            s_Pressed.Add(buttonName);
        }

        internal static void NextFrame()
        {
            s_Down = s_Pressed;
            s_Pressed = new HashSet<string>();
        }

        internal static void Reset()
        {
            s_Axes.Clear();
            s_Pressed.Clear();
            s_Down.Clear();
        }
    }

    /// <summary>Keeps the texts drawn in the last OnGUI pass.</summary>
    public static class GUI
    {
        internal static List<string> s_Drawing = new List<string>();

        public static List<string> Texts = new List<string>();

        public static bool Button(Rect position, string text)
        {
            s_Drawing.Add(text);
            // This always returns false, so no click reaches a script through this stub, where
            // Unity returns true on the frame the button is clicked.
            return false;
        }

        public static void Box(Rect position, string text)
        {
            s_Drawing.Add(text);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host stops reading commands.</summary>
        public static bool HasQuit;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            HasQuit = true;
        }

        /// <summary>Progress rises over a few frames; then the host's loader for the level runs.</summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            var operation = new AsyncOperation();
            Engine.LoadLevel(operation, index);
            return operation;
        }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.xml beside the program; null when missing.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // systemTypeInstance is ignored and any file found comes back as a TextAsset, whereas
            // Unity returns only an asset of the asked type.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
            if (!File.Exists(file))
            {
                return null;
            }
            return new TextAsset { name = Path.GetFileName(path), m_Text = File.ReadAllText(file) };
        }

        /// <summary>
        /// This does nothing here, unlike Unity, which unloads the assets that nothing references.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public class TextAsset : Object
    {
        internal string m_Text;

        public string text
        {
            get { return m_Text; }
        }
    }

    /// <summary>Saved settings, kept in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> s_Values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            string[] parts = line.Split('\t');
                            s_Values[Unescape(parts[0])] = Unescape(parts[1]);
                        }
                    }
                }
                return s_Values;
            }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
