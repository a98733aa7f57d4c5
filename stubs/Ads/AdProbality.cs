// Stand-in for the ad service's chance table: how likely a full-screen ad is at a given place.
// It always answers 0, so no ad is ever asked for.
using UnityEngine;

public class AdProbality
{
    static AdProbality instance = new AdProbality();

    /// <summary>The one chance table.</summary>
    public static AdProbality Instance
    {
        get { return instance; }
    }

    /// <summary>The chance of an ad at the given place: always 0.</summary>
    public int GetADProbality(string place)
    {
        return 0;
    }
}
