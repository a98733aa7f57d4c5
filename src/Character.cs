using UnityEngine;

/// <summary>
/// The rider shown on the car; Player starts with Boy_02.
/// </summary>
public enum Character
{
    Boy_02
}
