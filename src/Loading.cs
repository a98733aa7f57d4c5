using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
    public UISlider LoadPercentSlider;
    public UILabel LoadPercentLabel;

    AsyncOperation m_async;


	// Use this for initialization
    IEnumerator Start()
    {
        // This loads the scene at build index 1. m_async is set before the first Update reads its
        // progress.
        m_async = Application.LoadLevelAsync(1);
		
        yield return m_async;
    }
	
	// Update is called once per frame
    void Update()
    {
        LoadPercentSlider.sliderValue = m_async.progress;
    }
}
