/*
 * Shows a tutorial hint for a barrier as the character approaches it, and records in PlayerPrefs
 * when the hint is finished so the checks stop for that barrier. Start picks the hint object from
 * GameManager's GUIManager according to BarrierDirectType. Update runs every fifth frame and
 * checks the stored record, a distance under 25 units, the facing, and which side of the barrier
 * the character is on, then shows, hides or marks the hint.
 */
using UnityEngine;

public class NewPlayerGuide : MonoBehaviour
{
    public BarrierNames BarrierNamesKey;
    public BarrierDirectTypes BarrierDirectType;

    GameObject m_GuiderGuiObject;

    GameManager m_GameManager;

    void Start()
    {
        m_GameManager = Camera.main.GetComponent<GameManager>();

        // If no type matches, m_GuiderGuiObject stays null, and every later use checks for null,
        // so such a barrier shows nothing.
        if (BarrierDirectType == BarrierDirectTypes.Jump)
            m_GuiderGuiObject = m_GameManager.GUIManager.GuiderJumpGUIObject;
        else if (BarrierDirectType == BarrierDirectTypes.Glide)
            m_GuiderGuiObject = m_GameManager.GUIManager.GuiderGlideGUIObject;
        else if (BarrierDirectType == BarrierDirectTypes.Wave)
            m_GuiderGuiObject = m_GameManager.GUIManager.GuiderWaveGUIObject;
    }


    /// <summary>
    /// Returns the first element of the stored int array when the key exists, and 0 when it does
    /// not; 0 means the hint is not finished yet.
    /// </summary>
    int GetPlayerPrefsValue(string barrierNames)
    {
        if (PlayerPrefs.HasKey(barrierNames))
            return PlayerPrefsX.GetIntArray(barrierNames)[0];

        return 0;
    }

    void SetPlayerPrefsValue(string barrierName, int value)
    {
        PlayerPrefsX.SetIntArray(barrierName, new int[] { value });

    }


    Vector3 forward;
    Vector3 playerForward;
    Vector3 toOther;
    float dotValue;
    void Update()
    {
        if (Time.frameCount % 5 != 0)
            return;

        if (CharacterControl.instance != null && CharacterControl.instance.IsAlive())
        {
            if (GetPlayerPrefsValue(BarrierNamesKey.ToString()) == 0)
            {
                if ((CharacterControl.instance.transform.position - transform.position).magnitude < 25f)
                {
                    forward = CharacterControl.instance.transform.TransformDirection(Vector3.forward);
                    // Both forward vectors are unit length, so a difference above 0.1 means the
                    // character no longer runs in the barrier's direction. In that case the hint
                    // is hidden and marked as done.
                    playerForward = transform.TransformDirection(Vector3.forward);

                    //If the directions of two is different, it would be beyond
                    if ((forward - (playerForward)).magnitude > 0.1f)
                    {
                        //if have guider, diable
                        if (m_GuiderGuiObject != null && m_GuiderGuiObject.active == true)
                        {
                            m_GuiderGuiObject.SetActiveRecursively(false);
                            //Save, this guider already passed
                            SetPlayerPrefsValue(BarrierNamesKey.ToString(), 1);
                        }

                        return;
                    }

                    toOther = CharacterControl.instance.transform.position - transform.position;
                    // Projects the barrier-to-character offset onto the character's forward. The
                    // result is negative while the barrier is still ahead and positive once it has
                    // been passed. For example, 3 units before the barrier gives -3 and shows the
                    // hint; 2.5 units past gives 2.5, which hides the hint and records it. Values
                    // between -0.1 and 0 change nothing.
                    dotValue = Vector3.Dot(forward, toOther);

                    //except the situation of the direction， the location relative between them
                    if (m_GuiderGuiObject != null && dotValue < -0.1f)
                    {
                        //guider Gui
                        ShowOrHideGuider(m_GuiderGuiObject, true);
                        m_GuiderGuiObject.animation.wrapMode = WrapMode.Loop;
                    }

                    //"-0.1f",where the player toward the direction of the guider, "0.0f" Not what we want,where the player backward..
                    if (m_GuiderGuiObject != null && dotValue > 0.0f)
                    {
                        ShowOrHideGuider(m_GuiderGuiObject, false);
                    }

                    //Choose the right value, the player was came past the guiders
                    if (m_GuiderGuiObject != null && dotValue > 2.0f)
                    {
                        // The record is written only once the character is more than 2 units past,
                        // so any positive value hides the hint before it is recorded.
                        SetPlayerPrefsValue(BarrierNamesKey.ToString(), 1);

                    }
                }
            }
        }
        else
        {
            // If the character is missing or dead, any visible hint is hidden without being
            // recorded.
            if (m_GuiderGuiObject != null && m_GuiderGuiObject.active == true)
            {
                m_GuiderGuiObject.SetActiveRecursively(false);
            }
        }
    }


    void ShowOrHideGuider(GameObject guiderGuiObject, bool showOrHide)
    {
        if (showOrHide)
        {
            if (!guiderGuiObject.active)
                guiderGuiObject.SetActiveRecursively(true);
        }
        else
        {
            if (guiderGuiObject.active)
                guiderGuiObject.SetActiveRecursively(false);
        }
    }
}
