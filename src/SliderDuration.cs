/*
 * Keeps one section's duration slider, its label and the saved value in step. Method passes the
 * inspector references to SliderToLabel, which writes the label, stores the value for section 1 to
 * 3, and refreshes the live display when that section is the current status.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderDuration : MonoBehaviour
{
    [SerializeField] private Slider slider;
    [SerializeField] private Text text;
    [SerializeField] private int sectionIndex;
    private CreateNewData createNewData;
    private ProcessingUI processingUI;

    private void Start()
    {
        createNewData = GetComponent<CreateNewData>();
        processingUI = GetComponent<ProcessingUI>();
    }

    public void Method()
    {
        SliderToLabel(text, slider.value, sectionIndex);
    }

    public void SliderToLabel(Text targetText, float sliderValue, int index)
    {
        if (sliderValue == 0f)
        {
            targetText.text = "使わない";
        }
        else
        {
            // Example: a slider value of 6 gives 60 and the label "60秒". An index other than 1 to
            // 3 only updates the label.
            float seconds = sliderValue * 10f;
            targetText.text = seconds.ToString() + "秒";
        }

        switch (index)
        {
            case 1:
                createNewData.GetSaveData().SetSection01Slider(sliderValue);
                break;
            case 2:
                createNewData.GetSaveData().SetSection02Slider(sliderValue);
                break;
            case 3:
                createNewData.GetSaveData().SetSection03Slider(sliderValue);
                break;
        }

        // Index 2 builds "section02", so only single-digit indexes can match a status.
        if(createNewData.GetStatusData().GetNowStatus() == "section0"+index)
        {
            processingUI.SetSection00Slider();
        }
    }


}
