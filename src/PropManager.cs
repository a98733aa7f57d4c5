using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the prop settings; GameManager.GetPropTime asks it how long a prop lasts.
/// </summary>
public class PropManager : MonoBehaviour
{
    public List<Prop> GamePropConfig = new List<Prop>();

    /// <summary>
    /// The time of the first entry of that type, 0 when the list has none.
    /// </summary>
    public int GetPropTime(PropType type)
    {
        foreach (Prop prop in GamePropConfig)
        {
            if (prop.Type == type)
            {
                return prop.Time;
            }
        }
        return 0;
    }
}
