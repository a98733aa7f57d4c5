using UnityEngine;

/// <summary>
/// The move an obstacle asks for; NewPlayerGuide picks the matching hint screen by it.
/// </summary>
public enum BarrierDirectTypes
{
    Jump,
    Glide,
    Wave
}
