/*
 * Covers what the overlay loads at start and how its settings move in and out. That includes the
 * defaults with nothing saved, a saved PlayerData string read over them, and the quit save that a
 * second Start reads back. It also covers export and import through a file in the test's data
 * folder, and the debug dumps that print the settings. Saved data is seeded through the Overlay
 * constructor, which writes it to PlayerPrefs before the scene is built.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartsAtHomeWithDefaultsAndTheOptionsOpen()
    {
        Overlay overlay = new Overlay();
        Assert.Equal("home", overlay.Stage);
        Assert.True(overlay.Shown("optionObject"));
        // With nothing saved, the normal data equals the SaveData defaults, and the three slider
        // labels read 60, 30 and 30 seconds.
        Assert.Equal(new SaveData().GetDefaultData(), overlay.Saved.GetNormalData());
        Assert.Equal("本日初参加の人\n待機中", overlay.Text("section01Tmp"));
        Assert.Equal("60秒 30秒 30秒", overlay.Text("textSection01Slider") + " " + overlay.Text("textSection02Slider") + " " + overlay.Text("textSection03Slider"));
        Assert.True(overlay.scene.Get<UnityEngine.UI.Toggle>("toggleLobbyIdMask").isOn);
    }

    [Fact]
    public void SavedSettingsAreMergedOverTheDefaults()
    {
        // Saved settings are tab-indented "key": "value" pairs with every value a string. The
        // False hides the options, the slider 0 gives section02 a dash, and the name is taken.
        // section03Text keeps its default, and the unknown key is dropped.
        Overlay overlay = new Overlay("{\r\n\t\"optionPanelOnLaunching\": \"False\",\r\n\t\"section02Text\": \"常連\",\r\n\t\"section02Slider\": \"0\",\r\n\t\"unknownKey\": \"1\"\r\n}");
        Assert.False(overlay.Shown("optionObject"));
        Assert.Equal("―", overlay.Text("section02Tmp"));
        Assert.Equal("常連", overlay.Saved.GetSection02Text());
        Assert.Equal("その他の人", overlay.Saved.GetSection03Text());
        Assert.DoesNotContain("unknownKey", overlay.Saved.GetNormalData());
    }

    [Fact]
    public void TheJsonUtilityFormLeavesTheDefaults()
    {
        // The compact form that GetJsonData writes is not read as saved settings, so
        // optionPanelOnLaunching keeps its default of true.
        Overlay overlay = new Overlay(new SaveData { optionPanelOnLaunching = false }.GetJsonData());
        Assert.True(overlay.Saved.GetOptionPanelOnLaunching());
    }

    [Fact]
    public void QuitSavesTheSettingsAndLayoutForTheNextStart()
    {
        Overlay overlay = new Overlay();
        overlay.Run("set toggleStreamerTeamJoiningTime False", "call ProcessingUI.SetStreamerTeamJoiningTime",
            "set lobbyIDMaskParentImage -100, 20.5, 0", "set sliderSection02Slider 4.5", "call OptionControll.ReflectSection02Slider",
            "set toggleLobbyIdMask False", "call OptionControll.LobbyIDMaskOpenClose", "call RightClickMenu.ListViewButton07");
        Assert.True(Application.quitRequested);
        Assert.Contains("\"lobbyIDMaskPos\": \"(-100.0, 20.5, 0.0)\"", PlayerPrefs.GetString("PlayerData"));

        // Start rebuilds the scene from the same PlayerPrefs, so each changed setting comes back:
        // the slider value 4.5 shows as 45秒, and the mask stays hidden with its toggle off.
        overlay.Start();
        Assert.False(overlay.Saved.GetStreamerTeamJoiningTime());
        Assert.Equal(new Vector3(-100f, 20.5f, 0f), overlay.scene.Get<RectTransform>("lobbyIDMaskParentImage").localPosition);
        Assert.Equal("45秒", overlay.Text("textSection02Slider"));
        Assert.False(overlay.Shown("lobbyIdMaskParentObject"));
        Assert.False(overlay.scene.Get<UnityEngine.UI.Toggle>("toggleLobbyIdMask").isOn);
    }

    [Fact]
    public void ExportedSettingsImportBack()
    {
        Overlay overlay = new Overlay();
        // The two-line text is set on the field directly and then applied by
        // SetMessageForViewersDisplayText.
        overlay.scene.Get<UnityEngine.UI.InputField>("inputfieldMessageForViewersDisplayText").text = "1行目\n2行目";
        overlay.Run("set inputfieldSection01Text 初見さん \"A\" C:\\", "call OptionControll.ReflectSection01Text", "call ProcessingUI.SetMessageForViewersDisplayText");
        // Export writes mySettings.cfg into the data folder with exactly the normal data. Read
        // back as JSON, the quotes and backslash in the section01 name come out unchanged.
        overlay.RunAcceptingDialog("call SaveLoadFile.ExportSetting");
        string file = Path.Combine(overlay.folder, "mySettings.cfg");
        Assert.Equal(overlay.Saved.GetNormalData(), File.ReadAllText(file));
        XElement json = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(File.ReadAllBytes(file), XmlDictionaryReaderQuotas.Max));
        Assert.Equal("初見さん \"A\" C:\\", json.Element("section01Text").Value);

        // These replacements depend on the export's exact "key": "value" spacing; if it does not
        // match, Replace leaves the file as it was.
        File.WriteAllText(file, File.ReadAllText(file).Replace("\"lobbyIdInputMask\": \"False\"", "\"lobbyIdInputMask\": \"True\"").Replace("\"section03Slider\": \"3\"", "\"section03Slider\": \"0\""));
        overlay.Run("set inputfieldSection01Text 別の名前", "call OptionControll.ReflectSection01Text");
        // Import restores the name over the later change, keeps the two-line text and applies the
        // edited values. That turns the mask toggle on, makes the field a password field and gives
        // section03 the unused label.
        overlay.RunAcceptingDialog("call SaveLoadFile.ImportSetting");
        Assert.Equal("初見さん \"A\" C:\\", overlay.Saved.GetSection01Text());
        Assert.Equal("1行目\n2行目", overlay.Saved.GetMessageForViewersDisplayText());
        Assert.True(overlay.scene.Get<UnityEngine.UI.Toggle>("toggleLobbyIdInputMask").isOn);
        Assert.Equal("使わない", overlay.Text("textSection03Slider"));
        Assert.Equal(UnityEngine.UI.InputField.ContentType.Password, overlay.scene.Get<UnityEngine.UI.InputField>("inputLobbyIDInputField").contentType);
    }

    [Fact]
    public void DebugDumpsLogTheSettings()
    {
        Overlay overlay = new Overlay("{\n\t\"section03Text\": \"最後\"\n}");
        // The empty-save dump prints the compact form, where the slider is the number 3.0.
        string dump = overlay.Logged("call SaveLoadFile.ExportEmptySaveData");
        Assert.Contains("【PlayerPrefs】", dump);
        Assert.Contains("\"section03Slider\":3.0", dump);

        string test = overlay.Logged("call ProcessingUI.Test");
        // ProcessingUI.Test prints the saved form, tab-indented with CRLF line ends and the slider
        // as the string "3".
        Assert.Contains("\t\"section03Text\": \"最後\",\r\n\t\"section03Slider\": \"3\"", test);

        // SaveData stores PlayerData in the compact form, starting with the first field.
        overlay.Run("call ProcessingUI.SaveData");
        Assert.StartsWith("{\"optionPanelOnLaunching\":true", PlayerPrefs.GetString("PlayerData"));
    }
}
