// Stand-in for the NGUI widget UICheckbox: a check box whose state the scripts set.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    /// <summary>Whether the box shows as checked.</summary>
    public bool isChecked;
}
