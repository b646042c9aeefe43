/*
 * Binds an overlay's widgets to two stores held by the CreateNewData component on the same object:
 * SaveData for options kept between runs and StatusData for live state. Most methods fall into
 * three kinds: Set methods copy a widget's current state into a store, Reverse methods copy a
 * saved value back into its option control, and Reflect methods apply stored values to scene
 * objects. Each frame, LateUpdate checks whether the stage name in StatusData has changed. If it
 * has and the overlay is not paused, it sets the stage's panel flags and redraws every status
 * object, the three timed sections and the moving section00 card. ReflectAllOption loads every
 * saved option into the controls and writes the normal data to PlayerPrefs under "PlayerData", the
 * same key SaveData uses. Many methods fetch CreateNewData again themselves, while others rely on
 * Start having set the field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class ProcessingUI : MonoBehaviour
{
    /// <summary>
    /// Gives access to SaveData, StatusData and the timer data. Start sets it, and methods that
    /// call GetComponent again do not depend on Start having run first.
    /// </summary>
    private CreateNewData createNewData;
    private ListViewController listViewController;
    private SliderDuration sliderDuration;

    [SerializeField]
    private Toggle toggleOptionPanelOnLaunching;

    /// <summary>
    /// Lobby ID mask: its on/off option, the object it shows or hides, and the RectTransform whose
    /// position and size are saved as text.
    /// </summary>
    [SerializeField]
    private Toggle toggleLobbyIdMask;
    [SerializeField]
    private GameObject lobbyIdMaskParentObject;
    [SerializeField]
    private RectTransform lobbyIDMaskParentImage;
    [SerializeField]
    private GameObject lobbyIdMaskTargetParentObject;
    [SerializeField]
    private GameObject lobbyIdMaskAnnotationObject;

    [SerializeField]
    private Toggle toggleLobbyIdDisplay;
    [SerializeField]
    private Toggle toggleLobbyIdInputOption;
    [SerializeField]
    private Toggle toggleLobbyIdInputMask;
    [SerializeField]
    private InputField inputfieldLobbyIdInput;

    [SerializeField]
    private Toggle toggleTransitionDisplay;
    [SerializeField]
    private Toggle toggleMessageForViewersDisplay;
    [SerializeField]
    private Dropdown dropdownMessageForViewersDisplaySelect;
    [SerializeField]
    private InputField inputfieldMessageForViewersDisplayText;
    [SerializeField]
    private Text textMessageForViewersDisplayUIText;
    [SerializeField]
    private Text textMessageForViewersDisplayUIChildText;
    [SerializeField]
    private Toggle toggleStreamerTeamJoiningTime;
    [SerializeField]
    private Toggle toggleReservedViewersJoiningTime;

    /// <summary>
    /// Card that is placed under the running section; ReflectSection00 sets its position,
    /// visibility, label and color.
    /// </summary>
    [SerializeField]
    private GameObject section00Object;
    private Slider sliderSection00Slider;
    private Text textSection00Slider;
    [SerializeField]
    private Image section00Image;
    [SerializeField]
    private TextMeshProUGUI section00Tmp;

    /// <summary>
    /// Section 1 has a label input, a duration slider whose value times 10 is seconds, a seconds
    /// label, card text and a cover image; sections 2 and 3 repeat the same set.
    /// </summary>
    [SerializeField]
    private InputField inputfieldSection01Text;
    [SerializeField]
    private Slider sliderSection01Slider;
    [SerializeField]
    private Text textSection01Slider;
    [SerializeField]
    private TextMeshProUGUI section01Tmp;
    [SerializeField]
    private Image section01Cover;

    [SerializeField]
    private InputField inputfieldSection02Text;
    [SerializeField]
    private Slider sliderSection02Slider;
    [SerializeField]
    private Text textSection02Slider;
    [SerializeField]
    private TextMeshProUGUI section02Tmp;
    [SerializeField]
    private Image section02Cover;

    [SerializeField]
    private InputField inputfieldSection03Text;
    [SerializeField]
    private Slider sliderSection03Slider;
    [SerializeField]
    private Text textSection03Slider;
    [SerializeField]
    private TextMeshProUGUI section03Tmp;
    [SerializeField]
    private Image section03Cover;



    [SerializeField]
    private GameObject transitionParentObject;
    [SerializeField]
    private GameObject parentTextAnnotationObject;

    [SerializeField]
    private GameObject pauseObject;

    [SerializeField]
    private GameObject optionObject;

    [SerializeField]
    private GameObject rightClickMenuObject;
    [SerializeField]
    private GameObject aboutApplicationMenuObject;

    [SerializeField]
    private GameObject panelBaseObject;
    [SerializeField]
    private GameObject iconCountObject;
    [SerializeField]
    private GameObject textAnnotationObject;

    [SerializeField]
    private GameObject panelLobbyIDObject;
    [SerializeField]
    private GameObject panelStreamerTeamOnJoiningObject;
    [SerializeField]
    private GameObject panelReservedViewersOnJoiningObject;
    [SerializeField]
    private GameObject panelInputLobbyIDObject;
    [SerializeField]
    private InputField inputLobbyIDInputField;
    [SerializeField]
    private Text inputLobbyIDChildText;
    [SerializeField]
    private GameObject panelCoverObject;

    /// <summary>
    /// Shows the lobby ID as two four-digit groups; SetLobbyIDText parses it back into StatusData.
    /// </summary>
    [SerializeField]
    private Text lobbyIDText;
    [SerializeField]
    private GameObject timerIconObject;

    [SerializeField]
    private GameObject messageBoxObject;
    [SerializeField]
    private Text messageBoxText;

    [SerializeField]
    private GameObject transitionAnime00Object;
    [SerializeField]
    private GameObject transitionAnime01Object;





    /// <summary>
    /// Stage name last drawn by LateUpdate. It starts null, so the first unpaused frame with a
    /// non-null stage redraws everything.
    /// </summary>
    private string shownStatus;

    /// <summary>
    /// Methods that use createNewData without fetching it, such as LateUpdate and the section and
    /// panel Reflect methods, throw NullReferenceException if they are called before this runs.
    /// </summary>
    void Start()
    {
        createNewData = GetComponent<CreateNewData>();
    }

    /// <summary>
    /// Shows a change of stage once a frame: the stage's own panel on, the others off, then every
    /// status and section. While paused the overlay stays as it was until PauseOpenClose.
    /// </summary>
    void LateUpdate()
    {
        // The stage is read on every frame, but work is done only when it differs from
        // shownStatus.
        StatusData _statusData = createNewData.GetStatusData();
        string _nowStatus = _statusData.GetNowStatus();
        // While paused, shownStatus is not updated, so a stage change made during the pause is
        // drawn on the first frame after the pause ends.
        if (_nowStatus != shownStatus && !_statusData.GetPauseOn())
        {
            // Each of the four panel flags is true only for its own stage. For example, stage
            // "layout" turns the mask target on and the other three panels off.
            _statusData.SetPanelStreamerTeamOnJoiningOn(_nowStatus == "streamerTeamJoining");
            _statusData.SetPanelInputLobbyIDOn(_nowStatus == "lobbyIDInputting");
            _statusData.SetPanelReservedViewersOnJoiningOn(_nowStatus == "reservedViewersJoining");
            _statusData.SetPanelLobbyIDMaskTargetOn(_nowStatus == "layout");
            // The panel flags set just above must be stored before this call, or ReflectAllStatus
            // would show the previous stage's panels.
            ReflectAllStatus();
            ReflectAllSection();
            // Recorded last, so the redraw runs once per stage change.
            shownStatus = _nowStatus;
        }
    }

    /// <summary>
    /// Serializes all options to JSON under "PlayerData". Nothing reaches PlayerPrefs from the Set
    /// methods until this runs.
    /// </summary>
    public void SaveData()
    {
        PlayerPrefs.SetString("PlayerData", createNewData.GetSaveData().GetJsonData());
    }

    /// <summary>
    /// Toggle handler that copies the toggle state into SaveData only.
    /// </summary>
    public void SetOptionPanelOnLaunching()
    {
        createNewData.GetSaveData().SetOptionPanelOnLaunching(toggleOptionPanelOnLaunching.isOn);
    }

    public void SetLobbyIdMask()
    {
        createNewData.GetSaveData().SetPanelLobbyIDMaskOn(toggleLobbyIdMask.isOn);
    }

    /// <summary>
    /// Stores the mask's local position as text with one decimal, e.g. "(12.0, -3.5, 0.0)";
    /// ReflectLobbyIdMaskPos parses it back with StringToVector3.
    /// </summary>
    public void SetLobbyIdMaskPos()
    {
        createNewData.GetSaveData().SetLobbyIDMaskPos(lobbyIDMaskParentImage.localPosition.ToString("F1"));
    }

    /// <summary>
    /// sizeDelta is a Vector2, so the stored text has two parts, e.g. "(300.0, 80.0)".
    /// </summary>
    public void SetLobbyIdMaskSize()
    {
        createNewData.GetSaveData().SetLobbyIDMaskSize(lobbyIDMaskParentImage.sizeDelta.ToString("F1"));
    }

    public void SetLobbyIdDisplay()
    {
        createNewData.GetSaveData().SetLobbyIdDisplay(toggleLobbyIdDisplay.isOn);
    }

    public void SetLobbyIdInputOption()
    {
        createNewData.GetSaveData().SetLobbyIdInputOption(toggleLobbyIdInputOption.isOn);
    }

    public void SetLobbyIdInputMask()
    {
        createNewData.GetSaveData().SetLobbyIdInputMask(toggleLobbyIdInputMask.isOn);
    }

    public void SetTransitionDisplay()
    {
        createNewData.GetSaveData().SetTransitionDisplay(toggleTransitionDisplay.isOn);
    }

    public void SetMessageForViewersDisplay()
    {
        createNewData.GetSaveData().SetMessageForViewersDisplay(toggleMessageForViewersDisplay.isOn);
    }

    /// <summary>
    /// Stores the dropdown's zero-based option index.
    /// </summary>
    public void SetMessageForViewersDisplaySelect()
    {
        createNewData.GetSaveData().SetMessageForViewersDisplaySelect(dropdownMessageForViewersDisplaySelect.value);
    }

    public void SetMessageForViewersDisplayText()
    {
        createNewData.GetSaveData().SetMessageForViewersDisplayText(inputfieldMessageForViewersDisplayText.text);
    }

    /// <summary>
    /// Takes its text from a UI Text component rather than from an input field.
    /// </summary>
    public void SetMessageForViewersDisplayUIText()
    {
        createNewData.GetSaveData().SetMessageForViewersDisplayUIText(textMessageForViewersDisplayUIText.text);
    }

    public void SetStreamerTeamJoiningTime()
    {
        createNewData.GetSaveData().SetStreamerTeamJoiningTime(toggleStreamerTeamJoiningTime.isOn);
    }
    
    public void SetReservedViewersJoiningTime()
    {
        createNewData.GetSaveData().SetReservedViewersJoiningTime(toggleReservedViewersJoiningTime.isOn);
    }

    /// <summary>
    /// Records whether the section00 card is active as the timer object flag; ReflectTimerObject
    /// applies it back.
    /// </summary>
    public void SetSection00Object()
    {
        createNewData.GetStatusData().SetTimerObjectOn(section00Object.activeSelf);
    }

    /// <summary>
    /// Copies the label of the section named by the current stage into section00's label. For any
    /// other stage, section00's stored label is left unchanged.
    /// </summary>
    public void SetSection00Text()
    {
        string nowStatus = createNewData.GetStatusData().GetNowStatus();

        switch(nowStatus)
        {
            case "section01":
                createNewData.GetSaveData().SetSection00Text(createNewData.GetSaveData().GetSection01Text());
                break;
            case "section02":
                createNewData.GetSaveData().SetSection00Text(createNewData.GetSaveData().GetSection02Text());
                break;
            case "section03":
                createNewData.GetSaveData().SetSection00Text(createNewData.GetSaveData().GetSection03Text());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Uses the same stage-to-section choice as SetSection00Text, but for the slider value.
    /// </summary>
    public void SetSection00Slider()
    {
        string nowStatus = createNewData.GetStatusData().GetNowStatus();

        switch(nowStatus)
        {
            case "section01":
                createNewData.GetSaveData().SetSection00Slider(createNewData.GetSaveData().GetSection01Slider());
                break;
            case "section02":
                createNewData.GetSaveData().SetSection00Slider(createNewData.GetSaveData().GetSection02Slider());
                break;
            case "section03":
                createNewData.GetSaveData().SetSection00Slider(createNewData.GetSaveData().GetSection03Slider());
                break;
            default:
                break;
        }

        // This runs for every stage, so outside the three sections the timer maximum comes from
        // whatever section00 last held. Slider units are tens of seconds: a value of 3 gives a
        // maximum of 30, matching the seconds shown by ReflectSection01Slider.
        createNewData.GetTimerData().SetTimerMax(createNewData.GetSaveData().GetSection00Slider()*10f);
    }

    /// <summary>
    /// Picks a fixed color for each section; other stages keep the last color set.
    /// </summary>
    public void SetSection00Image()
    {
        string nowStatus = createNewData.GetStatusData().GetNowStatus();

        switch(nowStatus)
        {
            case "section01":
                createNewData.GetSaveData().SetSection00ImageColor(new Color(1f, 0.86f, 0.36f, 1f));
                break;
            case "section02":
                createNewData.GetSaveData().SetSection00ImageColor(new Color(0.98f, 0.67f, 0.19f, 1f));
                break;
            case "section03":
                createNewData.GetSaveData().SetSection00ImageColor(new Color(1f, 0.57f, 0.33f, 1f));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// An empty input falls back to a fixed default label, so section 1 never stores an empty name.
    /// </summary>
    public void SetSection01Text()
    {
        if (inputfieldSection01Text.text == "")
        {
            createNewData.GetSaveData().SetSection01Text("本日初参加の人");
        }
        else
        {
            createNewData.GetSaveData().SetSection01Text(inputfieldSection01Text.text);
        }
    }

    public void SetSection01Slider()
    {
        createNewData.GetSaveData().SetSection01Slider(sliderSection01Slider.value);
    }

    /// <summary>
    /// Records whether the cover image is enabled; ReflectSection01Cover is what sets that state.
    /// </summary>
    public void SetSection01Cover()
    {
        createNewData.GetStatusData().SetSection01CoverOn(section01Cover.enabled);
    }

    /// <summary>
    /// Same empty-input fallback as SetSection01Text, with section 2's own default label.
    /// </summary>
    public void SetSection02Text()
    {
        if (inputfieldSection02Text.text == "")
        {
            createNewData.GetSaveData().SetSection02Text("連続参加ではない人");
        }
        else
        {
            createNewData.GetSaveData().SetSection02Text(inputfieldSection02Text.text);
        }
    }

    public void SetSection02Slider()
    {
        createNewData.GetSaveData().SetSection02Slider(sliderSection02Slider.value);
    }

    public void SetSection02Cover()
    {
        createNewData.GetStatusData().SetSection02CoverOn(section02Cover.enabled);
    }

    /// <summary>
    /// Same empty-input fallback as SetSection01Text, with section 3's own default label.
    /// </summary>
    public void SetSection03Text()
    {
        if (inputfieldSection03Text.text == "")
        {
            createNewData.GetSaveData().SetSection03Text("その他の人");
        }
        else
        {
            createNewData.GetSaveData().SetSection03Text(inputfieldSection03Text.text);
        }
    }

    public void SetSection03Slider()
    {
        createNewData.GetSaveData().SetSection03Slider(sliderSection03Slider.value);
    }

    public void SetSection03Cover()
    {
        createNewData.GetStatusData().SetSection03CoverOn(section03Cover.enabled);
    }

    /// <summary>
    /// Reverse methods push saved values back into the option controls, the opposite direction of
    /// the Set methods.
    /// </summary>
    public void ReverseSection01Slider()
    {
        sliderSection01Slider.value = createNewData.GetSaveData().GetSection01Slider();
    }

    public void ReverseSection01Text()
    {
        inputfieldSection01Text.text = createNewData.GetSaveData().GetSection01Text();
    }

    public void ReverseSection02Slider()
    {
        sliderSection02Slider.value = createNewData.GetSaveData().GetSection02Slider();
    }

    public void ReverseSection02Text()
    {
        inputfieldSection02Text.text = createNewData.GetSaveData().GetSection02Text();
    }

    public void ReverseSection03Slider()
    {
        sliderSection03Slider.value = createNewData.GetSaveData().GetSection03Slider();
    }

    public void ReverseSection03Text()
    {
        inputfieldSection03Text.text = createNewData.GetSaveData().GetSection03Text();
    }

    /// <summary>
    /// Calls GetComponent again, so this works even before Start has run.
    /// </summary>
    public void ReverseLobbyIdMask()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        toggleLobbyIdMask.isOn = _saveData.GetPanelLobbyIDMaskOn();
    }

    /// <summary>
    /// Shows or hides the whole mask from the saved option; ReverseLobbyIdMask only updates the
    /// toggle.
    /// </summary>
    public void ReflectLobbyIdMask()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        lobbyIdMaskParentObject.SetActive(_saveData.GetPanelLobbyIDMaskOn());
    }

    /// <summary>
    /// Parses the text saved by SetLobbyIdMaskPos; a missing or unparsable part becomes 0.
    /// </summary>
    public void ReflectLobbyIdMaskPos()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        lobbyIDMaskParentImage.localPosition = StringToVector3(_saveData.GetLobbyIDMaskPos());
    }



    /// <summary>
    /// The two-part saved size gives z = 0, which is dropped when the Vector3 is converted to a
    /// Vector2 for sizeDelta.
    /// </summary>
    public void ReflectLobbyIdMaskSize()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        lobbyIDMaskParentImage.sizeDelta = StringToVector3(_saveData.GetLobbyIDMaskSize());
    }

    




    /// <summary>
    /// Both the target and its annotation follow the flag that LateUpdate sets true only in the
    /// "layout" stage.
    /// </summary>
    public void ReflectLobbyIdMaskTarget()
    {
        createNewData = GetComponent<CreateNewData>();
        StatusData _statusData = createNewData.GetStatusData();
        lobbyIdMaskTargetParentObject.SetActive(_statusData.GetPanelLobbyIDMaskTargetOn());
        lobbyIdMaskAnnotationObject.SetActive(_statusData.GetPanelLobbyIDMaskTargetOn());
    }

    public void ReverseLobbyIdInputMask()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        toggleLobbyIdInputMask.isOn = _saveData.GetLobbyIdInputMask();
    }

    /// <summary>
    /// Password hides the typed lobby ID; IntegerNumber shows it and accepts only integer input.
    /// </summary>
    public void ReflectLobbyIdInputMask()
    {
        createNewData = GetComponent<CreateNewData>();
        if (createNewData.GetSaveData().GetLobbyIdInputMask())
        {
            inputfieldLobbyIdInput.contentType = InputField.ContentType.Password;
        }
        else
        {
            inputfieldLobbyIdInput.contentType = InputField.ContentType.IntegerNumber;
        }
    }

    public void ReverseTransitionDisplay()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        toggleTransitionDisplay.isOn = _saveData.GetTransitionDisplay();
    }

    public void ReflectTransitionDisplay()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        transitionParentObject.SetActive(_saveData.GetTransitionDisplay());
    }

    public void ReverseMessageForViewersDisplay()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        toggleMessageForViewersDisplay.isOn = _saveData.GetMessageForViewersDisplay();
    }

    public void ReflectMessageForViewersDisplay()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        parentTextAnnotationObject.SetActive(_saveData.GetMessageForViewersDisplay());
    }

    /// <summary>
    /// Fills the option's input field from the saved text, the same direction as the Reverse
    /// methods.
    /// </summary>
    public void ReflectMessageForViewersDisplayText()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        inputfieldMessageForViewersDisplayText.text = _saveData.GetMessageForViewersDisplayText();
    }

    /// <summary>
    /// Writes the saved text to both the message Text and its child Text, so the two stay
    /// identical.
    /// </summary>
    public void ReverseMessageForViewersDisplayUIText()
    {
        createNewData = GetComponent<CreateNewData>();
        SaveData _saveData = createNewData.GetSaveData();
        textMessageForViewersDisplayUIText.text = _saveData.GetMessageForViewersDisplayUIText();
        textMessageForViewersDisplayUIChildText.text = _saveData.GetMessageForViewersDisplayUIText();
    }

    /// <summary>
    /// Shows the slider as seconds: a value of 3 gives 30 and the label "30秒", while a value of 0
    /// shows the unused label. The section text and cover use the same zero test to mark a section
    /// as unused.
    /// </summary>
    public void ReflectSection01Slider()
    {
        SaveData _saveData = createNewData.GetSaveData();
        float _sectionTime = _saveData.GetSection01Slider()*10f;
        if (_sectionTime == 0)
        {
            textSection01Slider.text = $"使わない";
        }
        else
        {
            textSection01Slider.text = $"{_sectionTime}秒";
        }
    }

    /// <summary>
    /// Same conversion as ReflectSection01Slider, for section 2.
    /// </summary>
    public void ReflectSection02Slider()
    {
        SaveData _saveData = createNewData.GetSaveData();
        float _sectionTime = _saveData.GetSection02Slider()*10f;
        if (_sectionTime == 0)
        {
            textSection02Slider.text = $"使わない";
        }
        else
        {
            textSection02Slider.text = $"{_sectionTime}秒";
        }
    }

    /// <summary>
    /// Same conversion as ReflectSection01Slider, for section 3.
    /// </summary>
    public void ReflectSection03Slider()
    {
        SaveData _saveData = createNewData.GetSaveData();
        float _sectionTime = _saveData.GetSection03Slider()*10f;
        if (_sectionTime == 0)
        {
            textSection03Slider.text = $"使わない";
        }
        else
        {
            textSection03Slider.text = $"{_sectionTime}秒";
        }
    }

    /// <summary>
    /// Adds the same suffix for all three sections. Outside them the text is left unchanged, and
    /// ReflectSection00 hides the card for those stages.
    /// </summary>
    public void ReflectSection00Text()
    {
        string nowStatus = createNewData.GetStatusData().GetNowStatus();
        switch(nowStatus)
        {
            case "section01":
                section00Tmp.text = $"{createNewData.GetSaveData().GetSection00Text()}\n入室中！";
                break;
            case "section02":
                section00Tmp.text = $"{createNewData.GetSaveData().GetSection00Text()}\n入室中！";
                break;
            case "section03":
                section00Tmp.text = $"{createNewData.GetSaveData().GetSection00Text()}\n入室中！";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Section 1 counts as entered from stage section01 onward, so it also reads as entered during
    /// section02 and section03. A zero slider shows only a dash, whatever the stage.
    /// </summary>
    public void ReflectSection01Text()
    {
        SaveData _saveData = createNewData.GetSaveData();
        string _nowStatus = createNewData.GetStatusData().GetNowStatus();
        if (_saveData.GetSection01Slider() == 0)
        {
            section01Tmp.text = $"―";
        }
        else if (_nowStatus == "section01" || _nowStatus == "section02" || _nowStatus == "section03")
        {
            section01Tmp.text = $"{_saveData.GetSection01Text()}\n入室中！";
        }
        else
        {
            section01Tmp.text = $"{_saveData.GetSection01Text()}\n待機中";
        }
    }

    /// <summary>
    /// Section 2 counts as entered in section02 and section03, but not in section01.
    /// </summary>
    public void ReflectSection02Text()
    {
        SaveData _saveData = createNewData.GetSaveData();
        string _nowStatus = createNewData.GetStatusData().GetNowStatus();
        if (_saveData.GetSection02Slider() == 0)
        {
            section02Tmp.text = $"―";
        }
        else if (_nowStatus == "section02" || _nowStatus == "section03")
        {
            section02Tmp.text = $"{_saveData.GetSection02Text()}\n入室中！";
        }
        else
        {
            section02Tmp.text = $"{_saveData.GetSection02Text()}\n待機中";
        }
    }

    /// <summary>
    /// Section 3 counts as entered only in section03.
    /// </summary>
    public void ReflectSection03Text()
    {
        SaveData _saveData = createNewData.GetSaveData();
        string _nowStatus = createNewData.GetStatusData().GetNowStatus();
        if (_saveData.GetSection03Slider() == 0)
        {
            section03Tmp.text = $"―";
        }
        else if (_nowStatus == "section03")
        {
            section03Tmp.text = $"{_saveData.GetSection03Text()}\n入室中！";
        }
        else
        {
            section03Tmp.text = $"{_saveData.GetSection03Text()}\n待機中";
        }
    }

    /// <summary>
    /// The cover is enabled when the section is unused or not yet reached, and disabled from
    /// section01 onward. Because the zero test comes first, stage section02 with a slider of 0
    /// still keeps it enabled.
    /// </summary>
    public void ReflectSection01Cover()
    {
        string _nowStatus = createNewData.GetStatusData().GetNowStatus();
        if (createNewData.GetSaveData().GetSection01Slider() == 0)
        {
            section01Cover.enabled = true;
        }
        else if (_nowStatus == "section01" || _nowStatus == "section02" || _nowStatus == "section03")
        {
            section01Cover.enabled = false;
        }
        else
        {
            section01Cover.enabled = true;
        }
    }

    /// <summary>
    /// Same rule as ReflectSection01Cover, with section 2 reached only in section02 and section03.
    /// </summary>
    public void ReflectSection02Cover()
    {
        string _nowStatus = createNewData.GetStatusData().GetNowStatus();
        if (createNewData.GetSaveData().GetSection02Slider() == 0)
        {
            section02Cover.enabled = true;
        }
        else if (_nowStatus == "section02" || _nowStatus == "section03")
        {
            section02Cover.enabled = false;
        }
        else
        {
            section02Cover.enabled = true;
        }
    }

    /// <summary>
    /// Same rule as ReflectSection01Cover, with section 3 reached only in section03.
    /// </summary>
    public void ReflectSection03Cover()
    {
        string _nowStatus = createNewData.GetStatusData().GetNowStatus();
        if (createNewData.GetSaveData().GetSection03Slider() == 0)
        {
            section03Cover.enabled = true;
        }
        else if (_nowStatus == "section03")
        {
            section03Cover.enabled = false;
        }
        else
        {
            section03Cover.enabled = true;
        }
    }

    /// <summary>
    /// Applies the color chosen by SetSection00Image.
    /// </summary>
    public void ReflectSection00Image()
    {
        section00Image.color = createNewData.GetSaveData().GetSection00ImageColor();
    }

    /// <summary>
    /// The Set steps must run before the Reflect steps, because the Reflect steps read the copies
    /// the Set steps make in SaveData.
    /// </summary>
    public void ReflectSection00()
    {
        createNewData = GetComponent<CreateNewData>();
        StatusData _statusData = createNewData.GetStatusData();

        SetSection00Text();
        SetSection00Slider();
        SetSection00Image();

        ReflectSection00Text();
        ReflectSection00Image();
        
        string _nowStatus = _statusData.GetNowStatus();
        // Places the card at x -405, 0 or 405 for sections 1 to 3, at y -265, and shows it; any
        // other stage hides it.
        switch(_nowStatus)
        {
            case "section01":
                section00Object.transform.localPosition = new Vector2(-405, -265);
                section00Object.SetActive(true);
                break;
            case "section02":
                section00Object.transform.localPosition = new Vector2(0, -265);
                section00Object.SetActive(true);
                break;
            case "section03":
                section00Object.transform.localPosition = new Vector2(405, -265);
                section00Object.SetActive(true);
                break;
            default:
                section00Object.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Sections 1 to 3 are drawn first, then section00, which also updates the timer maximum
    /// through SetSection00Slider.
    /// </summary>
    public void ReflectAllSection()
    {
        ReflectSection01Text();
        ReflectSection01Cover();
        ReflectSection02Text();
        ReflectSection02Cover();
        ReflectSection03Text();
        ReflectSection03Cover();
        ReflectSection00();
    }

    /// <summary>
    /// Loads every saved option into the option controls and redraws whatever depends on them.
    /// </summary>
    public void ReflectAllOption()
    {
        // Both flags stay true through every assignment below and are cleared only at the end of
        // this method.
        createNewData.GetStatusData().SetDmvd00Flag(true);
        createNewData.GetStatusData().SetDmvdTextChangedFlag(true);
        SaveData _saveData = createNewData.GetSaveData();
        // Overwrites "PlayerData" with GetNormalData; SaveData writes the same key with JSON.
        PlayerPrefs.SetString("PlayerData", _saveData.GetNormalData());

        toggleOptionPanelOnLaunching.isOn = _saveData.GetOptionPanelOnLaunching();
        toggleLobbyIdDisplay.isOn = _saveData.GetLobbyIdDisplay();
        toggleLobbyIdInputOption.isOn = _saveData.GetLobbyIdInputOption();
        dropdownMessageForViewersDisplaySelect.value = _saveData.GetMessageForViewersDisplaySelect();
        toggleStreamerTeamJoiningTime.isOn = _saveData.GetStreamerTeamJoiningTime();
        toggleReservedViewersJoiningTime.isOn = _saveData.GetReservedViewersJoiningTime();

        // The option panel's live state starts from the saved launch setting.
        createNewData.GetStatusData().SetOptionPanelOn(_saveData.GetOptionPanelOnLaunching());

        // Each Reverse sets a control from SaveData before its Reflect applies that value to the
        // scene.
        ReverseLobbyIdMask();
        ReflectLobbyIdMask();
        ReverseLobbyIdInputMask();
        ReflectLobbyIdInputMask();
        ReverseTransitionDisplay();
        ReflectTransitionDisplay();
        ReverseMessageForViewersDisplay();
        ReflectMessageForViewersDisplay();
        ReflectMessageForViewersDisplayText();
        ReverseMessageForViewersDisplayUIText();
        ReverseSection01Slider();
        ReverseSection01Text();
        ReverseSection02Slider();
        ReverseSection02Text();
        ReverseSection03Slider();
        ReverseSection03Text();
        // Section labels are drawn after their sliders and texts are restored, and the seconds
        // labels come last.
        ReflectSection00Text();
        ReflectSection01Text();
        ReflectSection02Text();
        ReflectSection03Text();
        ReflectSection01Slider();
        ReflectSection02Slider();
        ReflectSection03Slider();

        createNewData.GetStatusData().SetDmvd00Flag(false);
        createNewData.GetStatusData().SetDmvdTextChangedFlag(false);
    }



    /// <summary>
    /// Shows or hides the card from the flag SetSection00Object stores. In LateUpdate this runs
    /// inside ReflectAllStatus, before ReflectAllSection, so ReflectSection00's stage-based choice
    /// is the one that stays.
    /// </summary>
    public void ReflectTimerObject()
    {
        createNewData = GetComponent<CreateNewData>();
        StatusData _statusData = createNewData.GetStatusData();
        section00Object.SetActive(_statusData.GetTimerObjectOn());
    }














    /// <summary>
    /// Stores the pause object's active state as the pause flag that LateUpdate checks before
    /// redrawing.
    /// </summary>
    public void SetPauseObject()
    {
        createNewData = GetComponent<CreateNewData>();
        createNewData.GetStatusData().SetPauseOn(pauseObject.activeSelf);
    }

    public void ReflectPauseObject()
    {
        createNewData = GetComponent<CreateNewData>();
        StatusData _statusData = createNewData.GetStatusData();
        pauseObject.SetActive(_statusData.GetPauseOn());
    }


    public void SetOptionObject()
    {
        createNewData = GetComponent<CreateNewData>();
        createNewData.GetStatusData().SetOptionPanelOn(optionObject.activeSelf);
    }

    public void ReflectOptionObject()
    {
        createNewData = GetComponent<CreateNewData>();
        StatusData _statusData = createNewData.GetStatusData();
        optionObject.SetActive(_statusData.GetOptionPanelOn());
    }



    public void SetRightClickMenuObject()
    {
        createNewData = GetComponent<CreateNewData>();
        createNewData.GetStatusData().SetRightClickMenuOn(rightClickMenuObject.activeSelf);
    }

    public void ReflectRightClickMenuObject()
    {
        createNewData = GetComponent<CreateNewData>();
        StatusData _statusData = createNewData.GetStatusData();
        rightClickMenuObject.SetActive(_statusData.GetRightClickMenuOn());
    }

    public void SetAboutApplicationMenuObject()
    {
        createNewData = GetComponent<CreateNewData>();
        createNewData.GetStatusData().SetAboutApplicationMenuOn(aboutApplicationMenuObject.activeSelf);
    }

    public void ReflectAboutApplicationMenuObject()
    {
        createNewData = GetComponent<CreateNewData>();
        StatusData _statusData = createNewData.GetStatusData();
        aboutApplicationMenuObject.SetActive(_statusData.GetAboutApplicationMenuOn());
    }



    /// <summary>
    /// Methods from here down use createNewData without fetching it, so Start must have run before
    /// they are called.
    /// </summary>
    public void SetPanelBaseObject()
    {
        createNewData.GetStatusData().SetPanelBaseOn(panelBaseObject.activeSelf);
    }

    public void ReflectPanelBaseObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        panelBaseObject.SetActive(_statusData.GetPanelBaseOn());
    }

    public void SetIconCountObject()
    {
        createNewData.GetStatusData().SetIconCountOn(iconCountObject.activeSelf);
    }

    public void ReflectIconCountObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        iconCountObject.SetActive(_statusData.GetIconCountOn());
    }

    public void SetTextAnnotationObject()
    {
        createNewData.GetStatusData().SetTextAnnotationOn(textAnnotationObject.activeSelf);
    }

    public void ReflectTextAnnotationObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        textAnnotationObject.SetActive(_statusData.GetTextAnnotationOn());
    }







    public void SetPanelLobbyIDObject()
    {
        createNewData.GetStatusData().SetPanelLobbyIDOn(panelLobbyIDObject.activeSelf);
    }

    public void ReflectPanelLobbyIDObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        panelLobbyIDObject.SetActive(_statusData.GetPanelLobbyIDOn());
    }



    public void SetPanelStreamerTeamOnJoiningObject()
    {
        createNewData.GetStatusData().SetPanelStreamerTeamOnJoiningOn(panelStreamerTeamOnJoiningObject.activeSelf);
    }

    public void ReflectPanelStreamerTeamOnJoiningObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        panelStreamerTeamOnJoiningObject.SetActive(_statusData.GetPanelStreamerTeamOnJoiningOn());
    }



    public void SetPanelReservedViewersOnJoiningOnObject()
    {
        createNewData.GetStatusData().SetPanelReservedViewersOnJoiningOn(panelReservedViewersOnJoiningObject.activeSelf);
    }

    public void ReflectPanelReservedViewersOnJoiningObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        panelReservedViewersOnJoiningObject.SetActive(_statusData.GetPanelReservedViewersOnJoiningOn());
    }

    public void SetPanelInputLobbyIDObject()
    {
        createNewData.GetStatusData().SetPanelInputLobbyIDOn(panelInputLobbyIDObject.activeSelf);
    }

    /// <summary>
    /// Also focuses the lobby ID input field on every call, including calls that hide the panel,
    /// and ReflectAllStatus makes that call on each stage change.
    /// </summary>
    public void ReflectPanelInputLobbyIDObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        panelInputLobbyIDObject.SetActive(_statusData.GetPanelInputLobbyIDOn());
        inputLobbyIDInputField.ActivateInputField();
    }

    public void SetInputLobbyIDChildText()
    {
        createNewData.GetStatusData().SetTextInputLobbyIDColor(inputLobbyIDChildText.color);
    }

    public void ReflectInputLobbyIDChildText()
    {
        StatusData _statusData = createNewData.GetStatusData();
        inputLobbyIDChildText.color = _statusData.GetTextInputLobbyIDColor();
    }

    /// <summary>
    /// Empties the entered text, stores a fixed color in StatusData and then applies it, so the
    /// stored and shown colors match.
    /// </summary>
    public void ResetInputLobbyIDChildText()
    {
        inputLobbyIDChildText.text = "";
        createNewData.GetStatusData().SetTextInputLobbyIDColor(new Color(0.07f, 0.15f, 0.25f, 1f));
        ReflectInputLobbyIDChildText();
    }



    public void SetPanelCoverObject()
    {
        createNewData.GetStatusData().SetPanelCoverOn(panelCoverObject.activeSelf);
    }

    public void ReflectPanelCoverObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        panelCoverObject.SetActive(_statusData.GetPanelCoverOn());
    }



    public void SetLobbyIDText()
    {
        string _lobbyIDDigits = lobbyIDText.text.Replace(" ", "");
        // The space that ReflectLobbyIDText puts between the two groups is taken out first. int.Parse
        // throws FormatException unless the rest is a plain integer, and throws OverflowException
        // above int.MaxValue.
        createNewData.GetStatusData().SetLobbyID(int.Parse(_lobbyIDDigits));
    }

    public void ReflectLobbyIDText()
    {
        string _lobbyIDDigits = createNewData.GetStatusData().GetLobbyID().ToString("D8");
        // The ID is shown as two groups of four digits, for example 12345678 becomes "1234 5678".
        // Leading zeros are kept, so 1234567 shows as "0123 4567".
        string _upperText = _lobbyIDDigits.Substring(0, 4);
        string _lowerText = _lobbyIDDigits.Substring(4, 4);
        // An ID with more than eight digits keeps only its first eight, e.g. 123456789 shows as
        // "1234 5678".
        lobbyIDText.text = _upperText + " " + _lowerText;
    }



    public void SetTimerIconObject()
    {
        createNewData.GetStatusData().SetTimerIconOn(timerIconObject.activeSelf);
    }

    public void ReflectTimerIconObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        timerIconObject.SetActive(_statusData.GetTimerIconOn());
    }



    /// <summary>
    /// Stores both visibility and text, so ReflectMessageBoxObject can restore the box as it was.
    /// </summary>
    public void SetMessageBoxObject()
    {
        createNewData.GetStatusData().SetMessageBoxOn(messageBoxObject.activeSelf);
        createNewData.GetStatusData().SetMessageBoxText(messageBoxText.text);
    }

    /// <summary>
    /// The text is written first, then the visibility.
    /// </summary>
    public void ReflectMessageBoxObject()
    {
        StatusData _statusData = createNewData.GetStatusData();
        messageBoxText.text = _statusData.GetMessageBoxText();
        messageBoxObject.SetActive(_statusData.GetMessageBoxOn());
    }


    

    /// <summary>
    /// Restores the mask's saved position and size; LateUpdate does not call this.
    /// </summary>
    public void ReflectAllLayout()
    {
        ReflectLobbyIdMaskPos();
        ReflectLobbyIdMaskSize();
    }

    /// <summary>
    /// Redraws each status-driven object from StatusData. The first three calls fetch CreateNewData
    /// again, while the rest use the field.
    /// </summary>
    public void ReflectAllStatus()
    {
        ReflectOptionObject();
        ReflectRightClickMenuObject();
        ReflectAboutApplicationMenuObject();

        ReflectPanelBaseObject();
        ReflectIconCountObject();
        ReflectTextAnnotationObject();

        ReflectPanelLobbyIDObject();
        ReflectPanelStreamerTeamOnJoiningObject();
        ReflectPanelReservedViewersOnJoiningObject();
        ReflectPanelInputLobbyIDObject();
        ReflectPanelCoverObject();

        ReflectLobbyIdMaskTarget();
        ReflectInputLobbyIDChildText();

        ReflectTimerObject();
        ReflectTimerIconObject();
    }

    /// <summary>
    /// Only turns the animation object on; nothing in this class turns it off.
    /// </summary>
    public void EnableTransitionAnime00Object()
    {
        transitionAnime00Object.SetActive(true);
    }

    public void EnableTransitionAnime01Object()
    {
        transitionAnime01Object.SetActive(true);
    }








    /// <summary>
    /// Parses text in the form Vector3.ToString writes, e.g. "(12.0, -3.5, 0.0)" gives (12, -3.5,
    /// 0). Only the outer parentheses are trimmed, the default float.TryParse style accepts the
    /// space after each comma, parts past three are ignored, and missing parts stay 0.
    /// </summary>
    public static Vector3 StringToVector3(string input)
        {
            string[] temp = input.Trim(new char[] { '(', ')' }).Split(',');

            Vector3 v = Vector3.zero;
            int count = Mathf.Min(temp.Length, 3);

            for (int i = 0; i < count; i++)
            {
                float parsed;
                // A failed parse sets parsed to 0, so bad text becomes 0 instead of throwing.
                float.TryParse(temp[i], out parsed);
                v[i] = parsed;
            }

            return v;
        }

    /// <summary>
    /// Two-part form of StringToVector3: "(300.0, 80.0)" gives (300, 80).
    /// </summary>
    public static Vector2 StringToVector2(string input)
        {
            string[] temp = input.Trim(new char[] { '(', ')' }).Split(',');

            Vector2 v = Vector2.zero;
            int count = Mathf.Min(temp.Length, 2);

            for (int i = 0; i < count; i++)
            {
                float parsed;
                float.TryParse(temp[i], out parsed);
                v[i] = parsed;
            }

            return v;
        }

    /// <summary>
    /// Builds a merged copy of the default data and the saved "PlayerData" text, and logs the
    /// default, saved and merged texts; nothing is stored.
    /// </summary>
    public void Test()
    {
        // The split matches CRLF and bare LF line endings.
        string[] _splitLine = {"\r\n", "\n"};
        string[] _splitWord = {"\""};
        // Each line is split on double quotes with empty parts kept, so each part keeps a fixed
        // position.
        string[] _defaultDataEveryLine = createNewData.GetSaveData().GetDefaultData().Split(_splitLine, StringSplitOptions.None);
        List<string[]> _defaultDataEveryLineEveryWord = new List<string[]>();
        for (int i = 0; i < _defaultDataEveryLine.Length; i++)
        {
            _defaultDataEveryLineEveryWord.Add(_defaultDataEveryLine[i].Split(_splitWord, StringSplitOptions.None));
        }
        Debug.Log(createNewData.GetSaveData().GetDefaultData());



        // A missing key gives an empty string, which splits into one line. The inner merge loop
        // then runs no iterations, and the defaults stay as they are.
        string[] _nowDataEveryLine = PlayerPrefs.GetString("PlayerData").Split(_splitLine, StringSplitOptions.None);
        List<string[]> _nowDataEveryLineEveryWord = new List<string[]>();
        for (int i = 0; i < _nowDataEveryLine.Length; i++)
        {
            _nowDataEveryLineEveryWord.Add(_nowDataEveryLine[i].Split(_splitWord, StringSplitOptions.None));
        }
        Debug.Log(PlayerPrefs.GetString("PlayerData"));




        // Merges saved values into the default layout. Lines are split on CRLF or LF and then on double
        // quotes, so part 1 of a line is its key and part 3 is its value. The first and last lines
        // of both texts are skipped, and every other line must split into at least four parts or
        // the indexing throws. For a key found in both, the saved value replaces the default; keys
        // found only in the saved text are dropped.
        for (int i = 1; i < (_defaultDataEveryLineEveryWord.Count-1); i++)
        {
            for (int j = 1; j < (_nowDataEveryLineEveryWord.Count-1); j++)
            {
                // If a key appears on more than one saved line, the last match wins.
                if (_defaultDataEveryLineEveryWord[i][1] == _nowDataEveryLineEveryWord[j][1])
                {
                    _defaultDataEveryLineEveryWord[i][3] = _nowDataEveryLineEveryWord[j][3];
                }
            }
        }



        // Joining with a double quote puts back the quotes removed by the split, so unchanged
        // lines come out as they went in.
        List<string> _overwriteDataEveryLine = new List<string>();
        for (int i = 0; i < _defaultDataEveryLineEveryWord.Count; i++)
        {
            _overwriteDataEveryLine.Add(string.Join(_splitWord[0], _defaultDataEveryLineEveryWord[i]));
        }

        // Lines are joined with CRLF, so bare LF endings in the default text become CRLF in the
        // logged result.
        Debug.Log(string.Join(_splitLine[0], _overwriteDataEveryLine));
    }
}
