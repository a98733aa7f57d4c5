// Stand-in for the PlayerPrefsX add-on: arrays saved through UnityEngine.PlayerPrefs. Each array
// is one string under its key: numbers and bools joined by '|' (invariant culture, floats written
// so they read back exactly); strings escaped, each ended by '|'. A missing key reads as an empty
// array.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
    const char Separator = '|';

    public static int[] GetIntArray(string key)
    {
        string[] parts = Split(key);
        int[] values = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            values[i] = int.Parse(parts[i], CultureInfo.InvariantCulture);
        }
        return values;
    }

    public static void SetIntArray(string key, int[] values)
    {
        string[] parts = new string[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            parts[i] = values[i].ToString(CultureInfo.InvariantCulture);
        }
        PlayerPrefs.SetString(key, string.Join(Separator.ToString(), parts));
    }

    public static float[] GetFloatArray(string key)
    {
        string[] parts = Split(key);
        float[] values = new float[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            values[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
        }
        return values;
    }

    public static void SetFloatArray(string key, float[] values)
    {
        string[] parts = new string[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            parts[i] = values[i].ToString("R", CultureInfo.InvariantCulture);
        }
        PlayerPrefs.SetString(key, string.Join(Separator.ToString(), parts));
    }

    public static bool[] GetBoolArray(string key)
    {
        string[] parts = Split(key);
        bool[] values = new bool[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            values[i] = parts[i] == "1";
        }
        return values;
    }

    public static void SetBoolArray(string key, bool[] values)
    {
        string[] parts = new string[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            parts[i] = values[i] ? "1" : "0";
        }
        PlayerPrefs.SetString(key, string.Join(Separator.ToString(), parts));
    }

    /// <summary>Each string is escaped ('\' as "\\", '|' as "\p") and ended by '|', so any strings, empty ones too, read back as written.</summary>
    public static string[] GetStringArray(string key)
    {
        string stored = PlayerPrefs.GetString(key, "");
        List<string> values = new List<string>();
        StringBuilder current = new StringBuilder();
        for (int i = 0; i < stored.Length; i++)
        {
            char c = stored[i];
            if (c == '\\')
            {
                i++;
                char e = stored[i];
                current.Append(e == 'p' ? Separator : e);
            }
            else if (c == Separator)
            {
                values.Add(current.ToString());
                current.Length = 0;
            }
            else
            {
                current.Append(c);
            }
        }
        return values.ToArray();
    }

    public static void SetStringArray(string key, string[] values)
    {
        StringBuilder stored = new StringBuilder();
        foreach (string value in values)
        {
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': stored.Append("\\\\"); break;
                    case Separator: stored.Append("\\p"); break;
                    default: stored.Append(c); break;
                }
            }
            stored.Append(Separator);
        }
        PlayerPrefs.SetString(key, stored.ToString());
    }

    // The stored parts of a number or bool array; none for a missing key or an empty array.
    static string[] Split(string key)
    {
        string stored = PlayerPrefs.GetString(key, "");
        if (stored.Length == 0)
        {
            return new string[0];
        }
        return stored.Split(Separator);
    }
}
