using UnityEngine;

/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public class Utility
{
    /// <summary>
    /// The larger of the two values.
    /// </summary>
    public static float Max(float a, float b)
    {
        return a > b ? a : b;
    }
}
