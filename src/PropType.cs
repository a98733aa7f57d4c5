using UnityEngine;

/// <summary>
/// The props a run can pick up.
/// </summary>
public enum PropType
{
    Magnet,
    Rocket
}
