/*
 * Rocket pickup that stays active only when the stored rocket unlock flag is true, and on any
 * trigger contact calls CharacterControl.EatRocket and hides its parent.
 */
using UnityEngine;

public class LRocket : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
    void Update()
    {
	}

    void OnEnable()
    {
        bool unLockedRocket = false;

        if (PlayerPrefs.HasKey(GlobalVariables.UnLockedPropRocket))
        {
            // Only the first element of the stored bool array counts; no key means locked.
            unLockedRocket = PlayerPrefsX.GetBoolArray(GlobalVariables.UnLockedPropRocket)[0];
        }

        if (!unLockedRocket)
        {
            gameObject.SetActiveRecursively(false);    
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (CharacterControl.instance != null)
        {
            CharacterControl.instance.EatRocket();

            //Eat This Empty Body
            transform.parent.gameObject.SetActiveRecursively(false);
        }
    }
}
