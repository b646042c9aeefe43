using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Creates and holds the data that every other script on this GameObject reads. Awake runs before
/// any Start, so the data exist when the others fetch them.
/// </summary>
public class CreateNewData : MonoBehaviour
{
    private SaveData saveData;
    private StatusData statusData;
    private TimerData timerData;

    // Awake is called before any Start
    void Awake()
    {
        statusData = new StatusData();
        timerData = new TimerData();
        saveData = new SaveData();
        // The settings that OnApplicationQuit and ReflectAllOption stored, or the defaults when
        // nothing is stored.
        SetSaveData(PlayerPrefs.GetString("PlayerData"));
    }

    public SaveData GetSaveData()
    {
        return saveData;
    }

    public StatusData GetStatusData()
    {
        return statusData;
    }

    public TimerData GetTimerData()
    {
        return timerData;
    }

    /// <summary>
    /// Reads GetNormalData's form, one "key": "value" a line. A key that the text lacks takes its
    /// value from GetDefaultData, and a key that the defaults lack is dropped.
    /// </summary>
    public void SetSaveData(string text)
    {
        Dictionary<string, string> values = ReadLines(saveData.GetDefaultData());
        foreach (KeyValuePair<string, string> pair in ReadLines(text))
        {
            if (values.ContainsKey(pair.Key))
            {
                values[pair.Key] = pair.Value;
            }
        }

        saveData.SetOptionPanelOnLaunching(bool.Parse(values["optionPanelOnLaunching"]));
        saveData.SetPanelLobbyIDMaskOn(bool.Parse(values["panelLobbyIDMaskOn"]));
        saveData.SetLobbyIdDisplay(bool.Parse(values["lobbyIdDisplay"]));
        saveData.SetLobbyIdInputOption(bool.Parse(values["lobbyIdInputOption"]));
        saveData.SetLobbyIdInputMask(bool.Parse(values["lobbyIdInputMask"]));
        saveData.SetTransitionDisplay(bool.Parse(values["transitionDisplay"]));
        saveData.SetMessageForViewersDisplay(bool.Parse(values["messageForViewersDisplay"]));
        saveData.SetMessageForViewersDisplaySelect(int.Parse(values["messageForViewersDisplaySelect"]));
        saveData.SetMessageForViewersDisplayText(values["messageForViewersDisplayText"]);
        saveData.SetMessageForViewersDisplayUIText(values["messageForViewersDisplayUIText"]);
        saveData.SetStreamerTeamJoiningTime(bool.Parse(values["streamerTeamJoiningTime"]));
        saveData.SetReservedViewersJoiningTime(bool.Parse(values["reservedViewersJoiningTime"]));
        saveData.SetSection00Text(values["section00Text"]);
        saveData.SetSection00Slider(float.Parse(values["section00Slider"]));
        saveData.SetSection00ImageColor(StringToColor(values["section00ImageColor"]));
        saveData.SetSection01Text(values["section01Text"]);
        saveData.SetSection01Slider(float.Parse(values["section01Slider"]));
        saveData.SetSection02Text(values["section02Text"]);
        saveData.SetSection02Slider(float.Parse(values["section02Slider"]));
        saveData.SetSection03Text(values["section03Text"]);
        saveData.SetSection03Slider(float.Parse(values["section03Slider"]));
        saveData.SetLobbyIDMaskPos(values["lobbyIDMaskPos"]);
        saveData.SetLobbyIDMaskSize(values["lobbyIDMaskSize"]);
    }

    /// <summary>
    /// Keys and values of the lines that read "key": "value", with LF or CRLF line endings. A value's
    /// escapes are read back.
    /// </summary>
    private static Dictionary<string, string> ReadLines(string text)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        foreach (Match match in Regex.Matches(text, "^\\s*\"([^\"]*)\": \"(.*)\",?\\r?$", RegexOptions.Multiline))
        {
            values[match.Groups[1].Value] = Regex.Replace(match.Groups[2].Value, "\\\\(.)", Unescape);
        }
        return values;
    }

    /// <summary>
    /// The character that SaveData.GetNormalData escaped with a backslash.
    /// </summary>
    private static string Unescape(Match match)
    {
        switch (match.Groups[1].Value)
        {
            case "t": return "\t";
            case "r": return "\r";
            case "n": return "\n";
            default: return match.Groups[1].Value;
        }
    }

    /// <summary>
    /// Reads Color.ToString's form, "RGBA(1.000, 0.860, 0.036, 1.000)".
    /// </summary>
    private static Color StringToColor(string text)
    {
        string[] parts = text.Replace("RGBA(", "").Trim(')').Split(',');
        return new Color(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture),
            float.Parse(parts[2], CultureInfo.InvariantCulture), float.Parse(parts[3], CultureInfo.InvariantCulture));
    }
}
