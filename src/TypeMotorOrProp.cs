using UnityEngine;

/// <summary>
/// The shop tab a title button opens.
/// </summary>
public enum TypeMotorOrProp
{
    Motor,
    Prop
}
