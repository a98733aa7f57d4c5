using UnityEngine;

/// <summary>
/// Level 0 as the engine would load it: the "Loading" object whose Loading script starts the
/// asynchronous load of level 1 and shows its progress on a slider.
/// </summary>
public static class LoadingScene
{
    public static void Build()
    {
        GameObject loading = new GameObject("Loading");
        Loading script = loading.AddComponent<Loading>();

        GameObject slider = new GameObject("LoadPercentSlider");
        slider.transform.parent = loading.transform;
        script.LoadPercentSlider = slider.AddComponent<UISlider>();
        script.LoadPercentSlider.sliderValue = 0;

        GameObject label = new GameObject("LoadPercentLabel");
        label.transform.parent = loading.transform;
        script.LoadPercentLabel = label.AddComponent<UILabel>();
        script.LoadPercentLabel.text = "Loading...";
    }
}
