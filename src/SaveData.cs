/*
 * Serializable container for the user settings, with one setter and one getter per public field.
 * It turns the settings into JSON text in three ways. GetNormalData builds a hand-written form in
 * which every value is a quoted string. GetDefaultData returns fixed defaults in that same form.
 * GetJsonData lets JsonUtility write the fields with their native JSON types. Other components
 * read the stage flags and section sliders through the getters to decide which stages to show and
 * for how long.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The attribute lets JsonUtility serialize the public fields in GetJsonData and lets Unity keep
/// this type as serialized data.
/// </summary>
[System.Serializable]
public class SaveData
{
    public bool optionPanelOnLaunching;
    public bool panelLobbyIDMaskOn;
    public bool lobbyIdDisplay;
    /// <summary>
    /// Turns on the lobby ID input stage after the first session, when RightClickMenu steps through
    /// the stages.
    /// </summary>
    public bool lobbyIdInputOption;
    public bool lobbyIdInputMask;
    public bool transitionDisplay;
    public bool messageForViewersDisplay;
    public int messageForViewersDisplaySelect;
    public string messageForViewersDisplayText;
    public string messageForViewersDisplayUIText;
    /// <summary>
    /// Stage flags for the optional streamer team and reserved viewer stages, read by the stage
    /// steps in RightClickMenu.
    /// </summary>
    public bool streamerTeamJoiningTime;
    public bool reservedViewersJoiningTime;
    public string section00Text;
    public float section00Slider;
    /// <summary>
    /// Stored as a Unity Color; GetNormalData writes it as RGBA text with three decimals per
    /// component.
    /// </summary>
    public Color section00ImageColor;
    public string section01Text;
    /// <summary>
    /// Section durations: 0 marks a section as unused, and the stage steps skip it. SliderDuration
    /// shows a value v as v times 10 seconds, so the default 6 reads as 60 seconds.
    /// </summary>
    public float section01Slider;
    public string section02Text;
    public float section02Slider;
    public string section03Text;
    public float section03Slider;
    /// <summary>
    /// Mask position and size are kept as text, in the parenthesised number form shown in
    /// GetDefaultData.
    /// </summary>
    public string lobbyIDMaskPos;
    public string lobbyIDMaskSize;

    //optionPanelOnLaunching
    public void SetOptionPanelOnLaunching(bool optionPanelOnLaunching)
    {
        // Each setter stores its argument as given and each getter returns its field. The class
        // applies no range or null checks itself, so rules such as 0 meaning an unused section
        // live with the callers.
        this.optionPanelOnLaunching = optionPanelOnLaunching;
    }
    //panelLobbyIDMaskOn
    public void SetPanelLobbyIDMaskOn(bool panelLobbyIDMaskOn)
    {
        this.panelLobbyIDMaskOn = panelLobbyIDMaskOn;
    }
    //lobbyIdDisplay
    public void SetLobbyIdDisplay(bool lobbyIdDisplay)
    {
        this.lobbyIdDisplay = lobbyIdDisplay;
    }
    //lobbyIdInputOption
    public void SetLobbyIdInputOption(bool lobbyIdInputOption)
    {
        this.lobbyIdInputOption = lobbyIdInputOption;
    }
    //lobbyIdInputMask
    public void SetLobbyIdInputMask(bool lobbyIdInputMask)
    {
        this.lobbyIdInputMask = lobbyIdInputMask;
    }
    //transitionDisplay
    public void SetTransitionDisplay(bool transitionDisplay)
    {
        this.transitionDisplay = transitionDisplay;
    }
    //messageForViewersDisplay
    public void SetMessageForViewersDisplay(bool messageForViewersDisplay)
    {
        this.messageForViewersDisplay = messageForViewersDisplay;
    }
    //messageForViewersDisplaySelect
    public void SetMessageForViewersDisplaySelect(int messageForViewersDisplaySelect)
    {
        this.messageForViewersDisplaySelect = messageForViewersDisplaySelect;
    }
    //messageForViewersDisplayText
    public void SetMessageForViewersDisplayText(string messageForViewersDisplayText)
    {
        this.messageForViewersDisplayText = messageForViewersDisplayText;
    }
    //messageForViewersDisplayUIText
    public void SetMessageForViewersDisplayUIText(string messageForViewersDisplayUIText)
    {
        this.messageForViewersDisplayUIText = messageForViewersDisplayUIText;
    }
    //streamerTeamJoiningTime
    public void SetStreamerTeamJoiningTime(bool streamerTeamJoiningTime)
    {
        this.streamerTeamJoiningTime = streamerTeamJoiningTime;
    }
    //reservedViewersJoiningTime
    public void SetReservedViewersJoiningTime(bool reservedViewersJoiningTime)
    {
        this.reservedViewersJoiningTime = reservedViewersJoiningTime;
    }
    //section00Text
    public void SetSection00Text(string section00Text)
    {
        this.section00Text = section00Text;
    }
    //section00Slider
    public void SetSection00Slider(float section00Slider)
    {
        this.section00Slider = section00Slider;
    }
    //section00ImageColor
    public void SetSection00ImageColor(Color section00ImageColor)
    {
        this.section00ImageColor = section00ImageColor;
    }
    //section01Text
    public void SetSection01Text(string section01Text)
    {
        this.section01Text = section01Text;
    }
    //section01Slider
    public void SetSection01Slider(float section01Slider)
    {
        this.section01Slider = section01Slider;
    }
    //section02Text
    public void SetSection02Text(string section02Text)
    {
        this.section02Text = section02Text;
    }
    //section02Slider
    public void SetSection02Slider(float section02Slider)
    {
        this.section02Slider = section02Slider;
    }
    //section03Text
    public void SetSection03Text(string section03Text)
    {
        this.section03Text = section03Text;
    }
    //section03Slider
    public void SetSection03Slider(float section03Slider)
    {
        this.section03Slider = section03Slider;
    }
    //lobbyIDMaskPos
    public void SetLobbyIDMaskPos(string lobbyIDMaskPos)
    {
        this.lobbyIDMaskPos = lobbyIDMaskPos;
    }
    //lobbyIDMaskSize
    public void SetLobbyIDMaskSize(string lobbyIDMaskSize)
    {
        this.lobbyIDMaskSize = lobbyIDMaskSize;
    }
    //optionPanelOnLaunching
    public bool GetOptionPanelOnLaunching()
    {
        return optionPanelOnLaunching;
    }
    //panelLobbyIDMaskOn
    public bool GetPanelLobbyIDMaskOn()
    {
        return panelLobbyIDMaskOn;
    }
    //lobbyIdDisplay
    public bool GetLobbyIdDisplay()
    {
        return lobbyIdDisplay;
    }
    //lobbyIdInputOption
    public bool GetLobbyIdInputOption()
    {
        return lobbyIdInputOption;
    }
    //lobbyIdInputMask
    public bool GetLobbyIdInputMask()
    {
        return lobbyIdInputMask;
    }
    //transitionDisplay
    public bool GetTransitionDisplay()
    {
        return transitionDisplay;
    }
    //messageForViewersDisplay
    public bool GetMessageForViewersDisplay()
    {
        return messageForViewersDisplay;
    }
    //messageForViewersDisplaySelect
    public int GetMessageForViewersDisplaySelect()
    {
        return messageForViewersDisplaySelect;
    }
    //messageForViewersDisplayText
    public string GetMessageForViewersDisplayText()
    {
        return messageForViewersDisplayText;
    }
    //messageForViewersDisplayUIText
    public string GetMessageForViewersDisplayUIText()
    {
        return messageForViewersDisplayUIText;
    }
    //streamerTeamJoiningTime
    public bool GetStreamerTeamJoiningTime()
    {
        return streamerTeamJoiningTime;
    }
    //reservedViewersJoiningTime
    public bool GetReservedViewersJoiningTime()
    {
        return reservedViewersJoiningTime;
    }
    //section00Text
    public string GetSection00Text()
    {
        return section00Text;
    }
    //section00Slider
    public float GetSection00Slider()
    {
        return section00Slider;
    }
    //section00ImageColor
    public Color GetSection00ImageColor()
    {
        return section00ImageColor;
    }
    //section01Text
    public string GetSection01Text()
    {
        return section01Text;
    }
    //section01Slider
    public float GetSection01Slider()
    {
        return section01Slider;
    }
    //section02Text
    public string GetSection02Text()
    {
        return section02Text;
    }
    //section02Slider
    public float GetSection02Slider()
    {
        return section02Slider;
    }
    //section03Text
    public string GetSection03Text()
    {
        return section03Text;
    }
    //section03Slider
    public float GetSection03Slider()
    {
        return section03Slider;
    }
    //lobbyIDMaskPos
    public string GetLobbyIDMaskPos()
    {
        return lobbyIDMaskPos;
    }
    //lobbyIDMaskSize
    public string GetLobbyIDMaskSize()
    {
        return lobbyIDMaskSize;
    }

    /// <summary>
    /// Hand-built JSON in which every value, bools and numbers included, is a quoted string.
    /// bool.ToString writes "True" or "False", and Color.ToString writes "RGBA(r, g, b, a)" with
    /// three decimals. These are the same forms GetDefaultData uses, so keep the keys of the two in
    /// step. The texts are escaped as JSON strings.
    /// </summary>
    public string GetNormalData()
    {
        // Numbers go through ToString as well: a slider of 6f is written as "6" and the select
        // value 0 as "0", the same forms the defaults use.
        return @"{
	""optionPanelOnLaunching"": """+ optionPanelOnLaunching.ToString() + @""",
	""panelLobbyIDMaskOn"": """+ panelLobbyIDMaskOn.ToString() + @""",
	""lobbyIdDisplay"": """+ lobbyIdDisplay.ToString() + @""",
	""lobbyIdInputOption"": """+ lobbyIdInputOption.ToString() + @""",
	""lobbyIdInputMask"": """+ lobbyIdInputMask.ToString() + @""",
	""transitionDisplay"": """+ transitionDisplay.ToString() + @""",
	""messageForViewersDisplay"": """+ messageForViewersDisplay.ToString() + @""",
	""messageForViewersDisplaySelect"": """+ messageForViewersDisplaySelect.ToString() + @""",
	""messageForViewersDisplayText"": """+ Escape(messageForViewersDisplayText) + @""",
	""messageForViewersDisplayUIText"": """+ Escape(messageForViewersDisplayUIText) + @""",
	""streamerTeamJoiningTime"": """+ streamerTeamJoiningTime.ToString() + @""",
	""reservedViewersJoiningTime"": """+ reservedViewersJoiningTime.ToString() + @""",
	""section00Text"": """+ Escape(section00Text) + @""",
	""section00Slider"": """+ section00Slider.ToString() + @""",
	""section00ImageColor"": """+ section00ImageColor.ToString() + @""",
	""section01Text"": """+ Escape(section01Text) + @""",
	""section01Slider"": """+ section01Slider.ToString() + @""",
	""section02Text"": """+ Escape(section02Text) + @""",
	""section02Slider"": """+ section02Slider.ToString() + @""",
	""section03Text"": """+ Escape(section03Text) + @""",
	""section03Slider"": """+ section03Slider.ToString() + @""",
	""lobbyIDMaskPos"": """+ lobbyIDMaskPos + @""",
	""lobbyIDMaskSize"": """+ lobbyIDMaskSize + @"""
}";
    }

    /// <summary>
    /// A text as it stands between the quotes of a JSON string: backslash, double quote, tab and
    /// line breaks escaped. CreateNewData.SetSaveData reads it back.
    /// </summary>
    private static string Escape(string text)
    {
        // Backslashes are doubled first so that the backslashes added by the later replacements
        // are not doubled again. Example: a"b becomes a\"b; with the order reversed it would
        // become a\\"b. Replace needs a non-null text.
        return text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
    }

    public string GetDefaultData()
    {
        // Fixed starting settings with the same keys, order and all-string form as GetNormalData.
        // The three section sliders "6", "3" and "3" read as 60, 30 and 30 seconds. The color text
        // is in the form Color.ToString produces.
        return @"{
	""optionPanelOnLaunching"": ""True"",
	""panelLobbyIDMaskOn"": ""True"",
	""lobbyIdDisplay"": ""True"",
	""lobbyIdInputOption"": ""True"",
	""lobbyIdInputMask"": ""False"",
	""transitionDisplay"": ""True"",
	""messageForViewersDisplay"": ""True"",
	""messageForViewersDisplaySelect"": ""0"",
	""messageForViewersDisplayText"": """",
	""messageForViewersDisplayUIText"": ""【！】 概要欄を読んでから参加をお願いします"",
	""streamerTeamJoiningTime"": ""True"",
	""reservedViewersJoiningTime"": ""True"",
	""section00Text"": ""本日初参加の人"",
	""section00Slider"": ""6"",
	""section00ImageColor"": ""RGBA(1.000, 0.860, 0.036, 1.000)"",
	""section01Text"": ""本日初参加の人"",
	""section01Slider"": ""6"",
	""section02Text"": ""連続参加ではない人"",
	""section02Slider"": ""3"",
	""section03Text"": ""その他の人"",
	""section03Slider"": ""3"",
	""lobbyIDMaskPos"": ""(-482.0, 263.5, 0.0)"",
	""lobbyIDMaskSize"": ""(130.0, 50.0)""
}";
    }

    public string GetJsonData()
    {
        // JsonUtility writes bools as true or false, numbers unquoted and the Color as an object
        // with r, g, b and a. This is a different shape from GetNormalData and GetDefaultData, and
        // it comes out on one line because prettyPrint is not set.
        return JsonUtility.ToJson(this);
    }
}
