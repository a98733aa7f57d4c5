using UnityEngine;

/// <summary>
/// The three cars HeroSelect can put on the road.
/// </summary>
public enum Hero
{
    Hero1,
    HeroRed,
    HeroLast
}
