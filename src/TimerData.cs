using UnityEngine;

/// <summary>
/// Timer of the running section. ProcessingUI.SetSection00Slider sets its maximum in seconds.
/// </summary>
[System.Serializable]
public class TimerData
{
    public float timerMax;

    //timerMax
    public void SetTimerMax(float timerMax)
    {
        this.timerMax = timerMax;
    }
}
