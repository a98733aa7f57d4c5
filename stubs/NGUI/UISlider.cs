// Stand-in for the NGUI widget UISlider: a slider whose value runs from 0 to 1. A change of the
// value is sent as the message `functionName` to `eventReceiver`, which is how the settings
// sliders reach GameGUIManager.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    /// <summary>The object told about a change of the value.</summary>
    public GameObject eventReceiver;

    /// <summary>The message sent to eventReceiver, with the new value.</summary>
    public string functionName = "OnSliderChange";

    float mValue = 1f;

    /// <summary>The slider's value, kept in 0..1. A change sends functionName to eventReceiver.</summary>
    public float sliderValue
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (val == mValue)
            {
                return;
            }
            mValue = val;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.SendMessage(functionName, mValue);
            }
        }
    }
}
