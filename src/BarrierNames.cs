using UnityEngine;

/// <summary>
/// Obstacle kinds with a new-player hint. NewPlayerGuide saves each name as a PlayerPrefs key, so
/// renaming one shows its hint again.
/// </summary>
public enum BarrierNames
{
    Barrier_Jump,
    Barrier_Glide,
    Barrier_Wave
}
