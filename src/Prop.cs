using UnityEngine;

/// <summary>
/// One prop's setting: how many seconds it lasts.
/// </summary>
[System.Serializable]
public class Prop
{
    public PropType Type;
    public int Time;
}
