// Stand-in for the iTween animation library: only the value tween the role carousel uses
// (GameGUIManager.Slide). ValueTo adds an iTween component to the target that moves a number from
// "from" to "to" over "time" seconds on the easeInOutExpo curve, sending "onupdate" with the
// current number to the target every frame and ending exactly on "to". The engine has no Destroy,
// so a finished or stopped tween disables itself and stays on the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>The easing curves; only the one the game uses.</summary>
    public enum EaseType
    {
        easeInOutExpo
    }

    /// <summary>The kind of tween, as Stop names it ("value").</summary>
    public string type;

    float m_From;
    float m_To;
    float m_Time;
    float m_Elapsed;
    string m_OnUpdate;

    /// <summary>Builds the argument table from key, value pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length - 1; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Starts a value tween on target: args "from", "to", "time" (seconds), "easetype", "onupdate" (a method name on target).</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.type = "value";
        tween.m_From = Convert.ToSingle(args["from"]);
        tween.m_To = Convert.ToSingle(args["to"]);
        tween.m_Time = Convert.ToSingle(args["time"]);
        tween.m_OnUpdate = (string)args["onupdate"];
        tween.m_Elapsed = 0;
    }

    /// <summary>Stops the running tweens of the given type ("value") on target.</summary>
    public static void Stop(GameObject target, string type)
    {
        foreach (iTween tween in target.GetComponentsInChildren<iTween>())
        {
            if (tween.gameObject == target && tween.type == type)
            {
                tween.enabled = false;
            }
        }
    }

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        float value;
        bool done = m_Elapsed >= m_Time;
        if (done)
        {
            value = m_To;
        }
        else
        {
            value = EaseInOutExpo(m_From, m_To, m_Elapsed / m_Time);
        }
        if (m_OnUpdate != null)
        {
            gameObject.SendMessage(m_OnUpdate, value);
        }
        if (done)
        {
            enabled = false;
        }
    }

    // Exponential ease in the first half, exponential ease out in the second; t runs 0..1.
    static float EaseInOutExpo(float start, float end, float t)
    {
        float change = end - start;
        if (t <= 0)
        {
            return start;
        }
        t *= 2;
        if (t < 1)
        {
            return change / 2 * Mathf.Pow(2, 10 * (t - 1)) + start;
        }
        t -= 1;
        return change / 2 * (-Mathf.Pow(2, -10 * t) + 2) + start;
    }
}
