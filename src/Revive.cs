using System.Collections;
using UnityEngine;

/// <summary>
/// The countdown before the hero rides on, after a hit or a pause.
/// </summary>
public class Revive : MonoBehaviour
{
    public static Revive instance;

    public float ReviveSeconds = 3f;
    public UILabel CountdownLabel;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows 3, 2, 1, one a second of scaled time, then clears the label and makes the hero alive
    /// again on its run animation.
    /// </summary>
    public IEnumerator StartAnimation()
    {
        for (int i = (int)ReviveSeconds; i > 0; i--)
        {
            CountdownLabel.text = i.ToString();
            yield return new WaitForSeconds(1f);
        }

        CountdownLabel.text = "";
        CharacterControl.instance.m_IsAlive = true;
        CharacterControl.instance.animation.Play(CharacterControl.instance.m_GameManager.PlayerVarManager.RunAnimation.name);
    }
}
