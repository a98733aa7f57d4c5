using UnityEngine;

/// <summary>
/// Magnet pickup; it stays hidden unless the magnet prop has been unlocked. target is the magnet
/// effect of the current car, set by CharacterControl.
/// </summary>
public class PropMagnet : MonoBehaviour {

    public static LPlayerMaglet target;

    void OnEnable()
    {
        bool unLockedMagnet = false;

        if (PlayerPrefs.HasKey(GlobalVariables.UnLockedPropMagnet))
        {
            unLockedMagnet = PlayerPrefsX.GetBoolArray(GlobalVariables.UnLockedPropMagnet)[0];
        }

        if (!unLockedMagnet)
        {
            gameObject.SetActiveRecursively(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (CharacterControl.instance != null)
        {
            // Starts (or restarts) the 10 second magnet on the car.
            target.Reset();

            // The parent is hidden too, so the whole pickup disappears.
            transform.parent.gameObject.SetActiveRecursively(false);
        }
    }
}
