using UnityEngine;

/// <summary>
/// What a shop lock sells: the three motors and the two props.
/// </summary>
public enum StoreItemType
{
    Motor_1,
    Motor_2,
    Motor_3,
    Prop_Maget,
    Prop_Rocket
}
