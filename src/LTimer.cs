/*
 * Drives the daily reward from lastSp, a stored reference time held as a TimeSpan of DateTime.Now
 * ticks, by comparing whole day numbers with the present. Refresh, run from OnEnable once other
 * code sets isActive, extends the streak in DailyDays.m_CurDay on the next day or resets it after
 * a gap, then marks the award and saves a new reference. Update shows the time left until midnight
 * through GetGapTime, or 00:00:00 once a new day allows a claim. The reference is saved as five
 * strings and read back by AnalysisStrsToTimeSpan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class LTimer : MonoBehaviour
{
    public static bool isActive = false;
    public static bool couldGet = false;

    //Cache
    private static string zeroStr = "00:00:00";
    public static StringBuilder timeStr = new StringBuilder();

    public static TimeSpan lastSp;

    private static UILabel label;

    int index;

    public static string[] timeSpanStrs;
    void OnEnable()
    {
        // isActive is a one-shot permission: it is cleared here, and without it the label hides
        // itself before Refresh.
        if (isActive)
        {
            isActive = false;
        }
        else
        {
            gameObject.SetActiveRecursively(false);
            return;
        }

        Refresh();
    }

    // Use this for initialization
    void Start()
    {
        label = gameObject.GetComponent<UILabel>();
    }

    public void Refresh()
    {
        //1. others day
        int lastDay = new TimeSpan(DateTime.Now.Ticks).Days;

        // Days of a TimeSpan built from DateTime.Now.Ticks counts days from DateTime's zero point,
        // so equal values mean the same calendar day.
        if (lastDay == lastSp.Days)
        {
            return;
        }

        //2. The next day
        if (IsCotinuous())
        {
            DailyDays.m_CurDay = DailyDays.m_CurDay + 1;

            PlayerPrefsX.SetIntArray(GlobalVariables.GetTheDailyContinusDays, new int[1] { DailyDays.m_CurDay });

            DailyDays.hasAdward = true;

            print("reset get award time and storage it");

            AnalysisTimeSpanToStrs();
        }
        else 
        {

            DailyDays.m_CurDay = 0;


            PlayerPrefsX.SetIntArray(GlobalVariables.GetTheDailyContinusDays, new int[1] { DailyDays.m_CurDay });

            DailyDays.hasAdward = true;

            AnalysisTimeSpanToStrs();
        }
    }

    // Update is called once per frame
    public void Update()
    {
        label.text = GetGapTime();
    }

    public static string GetGapTime()
    {
        if (couldGet)
        {
            return zeroStr;
        }

        // A zero span means no time stored.
        if (lastSp == TimeSpan.Zero)
        {
            // With nothing stored, the current time becomes the reference.
            lastSp = new TimeSpan(DateTime.Now.Ticks);
            return zeroStr;
        }

        TimeSpan nowSp = new TimeSpan(DateTime.Now.Ticks);

        if (nowSp.Days - lastSp.Days >0)
        {
            DailyDays.hasAdward = true;

            couldGet = true;

            return zeroStr;
        }


        timeStr.Remove(0, timeStr.Length);

        // Time left until the end of the day: at 18:45:30 this gives 05:14:29.
        AppendTwoDigits(23 - nowSp.Hours);
        timeStr.Append(":");
        AppendTwoDigits(59 - nowSp.Minutes);
        timeStr.Append(":");
        AppendTwoDigits(59 - nowSp.Seconds);

        return timeStr.ToString();
    }

    //StringBuilder append the input 
    public static void AppendTwoDigits(int input)
    {
        // Values outside 0 to 99 append nothing; the fields above stay within 0 to 59.
        if (input < 0 || input > 99)
        {
            //return nonote extral
        }
        else if (input < 10)
        {
            timeStr.Append("0").Append(input);
        }
        else
        {
            timeStr.Append(input);
        }

    }

    private bool IsCotinuous()
    {
        if (lastSp == TimeSpan.Zero)
        {
            return false;
        }

        int nowDay = new TimeSpan(DateTime.Now.Ticks).Days;

        // Only exactly one day later continues the streak; the same day or a gap of two or more
        // does not.
        if (nowDay - lastSp.Days == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Saves the TimeSpan as five strings: days, hours, minutes, seconds, and the fraction of a
    /// second.
    /// </summary>
    public static void AnalysisTimeSpanToStrs(TimeSpan ts)
    {
        // Relies on the d.hh:mm:ss.fffffff form, which has a day part and a fraction only for
        // spans of at least a day with a nonzero fraction; splitting on ':' gives d.hh, mm and
        // ss.fffffff, and the outer pieces are split again on '.'.
        string timeSpan = ts.ToString();

        // 0:1:7.8500000

        // 360:0:8.5899999
        timeSpanStrs = timeSpan.Split(new char[] { ':' });

        string days = timeSpanStrs[0];
        string hours = String.Empty;

        string minutes = timeSpanStrs[1];
        string seconds = timeSpanStrs[2];
        string SecondDecimal = String.Empty;

        timeSpanStrs = days.Split(new char[] { '.' });
        days = timeSpanStrs[0];
        hours = timeSpanStrs[1];

        timeSpanStrs = seconds.Split(new char[] { '.' });
        seconds = timeSpanStrs[0];
        SecondDecimal = timeSpanStrs[1];

        timeSpanStrs = new string[5] { days, hours, minutes, seconds,SecondDecimal };

        PlayerPrefsX.SetStringArray(GlobalVariables.PreGetDailyTime, timeSpanStrs);
    }

    public static TimeSpan AnalysisStrsToTimeSpan()
    {
        timeSpanStrs = PlayerPrefsX.GetStringArray(GlobalVariables.PreGetDailyTime);

        // Parsed back as days, hours, minutes, seconds, milliseconds, the order they were saved in;
        // the fraction is saved in 100 ns ticks, 10000 to a millisecond.
        return new TimeSpan(Int32.Parse(timeSpanStrs[0]), Int32.Parse(timeSpanStrs[1]),Int32.Parse(timeSpanStrs[2]),Int32.Parse(timeSpanStrs[3]),Int32.Parse(timeSpanStrs[4]) / 10000);
    }

    public static void AnalysisTimeSpanToStrs()
    {
        // Stamps the current time as the new reference and saves it.
        lastSp = new TimeSpan(DateTime.Now.Ticks);
        AnalysisTimeSpanToStrs(lastSp);
    }
}
