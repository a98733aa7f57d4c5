/*
 * Runs the coin magnet pickup: Reset switches this object on and sets MyCoin.isInMagnet, which
 * makes coins fly to the player, and Update ends it through CloseThis once the timeout passes. In
 * the last m_BlinkTime seconds the child renderers blink as a warning. CloseThis turns the
 * renderers back on before hiding the object, so a later Reset starts fully visible.
 */
using System;
using System.Collections;
using UnityEngine;

public class LPlayerMaglet : MonoBehaviour
{
    [Serializable]
    public class MagnetVar
    {
        [NonSerialized]
        public float MagnetTimeOut;

        [NonSerialized]
        public float LastMagnetTime = -50f;
    }

    private static bool m_IsActive = false;

    public static bool IsActive
    {
        get
        {
            return m_IsActive;
        }

    }

    private bool m_isBlink = false;

    private Transform[] m_Childs;

    private MagnetVar m_MagnetVar = new MagnetVar();

    private float m_BlinkTime = 3f;
	// Use this for initialization
	void Start ()
    {
        // Children are cached while the object is still active, because the blink and CloseThis
        // toggle their renderers later.
        m_Childs = new Transform[transform.childCount];

        int i = 0;

        foreach (Transform t in transform)
        {
            m_Childs[i] = t;
            i++;
        }

        // Starts hidden; the magnet only appears after Reset.
        gameObject.SetActiveRecursively(false);
	}

    /// <summary>
    /// Starts or restarts a 10 second magnet. Picking up a second one ends the first, blinking
    /// included, and restarts the full time from now.
    /// </summary>
    public void Reset()
    {
        print("Reset Maglet");
        CloseThis();

        gameObject.SetActiveRecursively(true);
        MyCoin.isInMagnet = true;

        m_MagnetVar.LastMagnetTime = Time.time;

        m_MagnetVar.MagnetTimeOut = 10f;

        GameManager.instance.GameAudioManager.PlayHitPropSound(0);

        m_isBlink = false;
    }

    public void CloseThis()
    {
        // Reset calls this first, so with no magnet running it must return early.
        if (!MyCoin.isInMagnet)
        {
            return;
        }

        foreach (Transform child in m_Childs)
        {
            child.renderer.enabled = true;
        }

        MyCoin.isInMagnet = false;
        m_isBlink = false;
        // Deactivating the object also stops the running blink coroutine.
        gameObject.SetActiveRecursively(false);
    }

    // Update is called once per frame
	void Update ()
    {

        if (CharacterControl.IsInTime(m_MagnetVar.LastMagnetTime,m_MagnetVar.MagnetTimeOut))
        {
            // The second check uses a window shortened by m_BlinkTime (10 - 3 = 7 s), so blinking
            // begins in the last 3 s, and m_isBlink keeps it to one coroutine.
            if (!m_isBlink && !CharacterControl.IsInTime(m_MagnetVar.LastMagnetTime,(m_MagnetVar.MagnetTimeOut - m_BlinkTime)))
            {
                m_isBlink = true;
                StartCoroutine(BlinkMagnetEffect());
            }
        }
        else
        {
            CloseThis();
        }
	}

    IEnumerator BlinkMagnetEffect()
    {
        foreach (Transform child in m_Childs)
        {
            child.renderer.enabled = !child.renderer.enabled;
        }

        yield return new WaitForSeconds(0.3f);
        // Chains a fresh run of itself every 0.3 s instead of looping; the chain ends when
        // CloseThis deactivates the object.
        StartCoroutine(BlinkMagnetEffect());
    }
}
