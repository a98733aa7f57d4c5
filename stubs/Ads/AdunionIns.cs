// Stand-in for the ad service's entry point (banner and full-screen ads). It shows nothing.
using UnityEngine;

public class AdunionIns
{
    static AdunionIns instance = new AdunionIns();

    /// <summary>The one ad service.</summary>
    public static AdunionIns Instance
    {
        get { return instance; }
    }

    /// <summary>Would show a banner at the given position; shows nothing.</summary>
    public void ShowBannerAdCs(int position)
    {
    }

    /// <summary>Would show a full-screen ad for the given place; shows nothing.</summary>
    public void ShowFullScreenAdCs(string place)
    {
    }
}
