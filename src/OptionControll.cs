/*
 * Handles the option panel's buttons and sliders. Each public method changes a flag or status
 * string in the status data held by CreateNewData, then calls ProcessingUI to redraw the matching
 * UI part. Both components are looked up on this same GameObject in Start, so they must be
 * attached there.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionControll : MonoBehaviour
{
    CreateNewData createNewData;
    ProcessingUI processingUI;
    /// <summary>
    /// OpenClose reads this object's active state, not the stored flag, to choose between opening
    /// and closing.
    /// </summary>
    [SerializeField] GameObject optionObject;

    // Start is called before the first frame update
    void Start()
    {
        createNewData = GetComponent<CreateNewData>();
        processingUI = GetComponent<ProcessingUI>();
    }

    public void Open()
    {
        createNewData.GetStatusData().SetOptionPanelOn(true);
        processingUI.ReflectOptionObject();
    }

    public void Close()
    {
        createNewData.GetStatusData().SetOptionPanelOn(false);
        processingUI.ReflectOptionObject();
    }

    public void OpenClose()
    {
        if (optionObject.activeSelf)
        {
            Close();
        }
        else
        {
            Open();
        }
    }

    /// <summary>
    /// Closes the pause panel if open, picks the next status by priority, then closes the option
    /// panel.
    /// </summary>
    public void StartBottun()
    {
        // PausePanelがあいた状態だったら閉じる
        if (createNewData.GetStatusData().GetPauseOn())
        {
            createNewData.GetStatusData().SetPauseOn(false);
            processingUI.ReflectPauseObject();
        }

        // 配信者枠取り時間か判定
        if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
        {
            createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
        }
        // はじめてapptally開いて、起動したのであれば、確実にロビーID入力をもとめるように
        else if (createNewData.GetStatusData().GetFirstSession())
        {
            createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
        }
        else if (createNewData.GetSaveData().GetLobbyIdInputOption())
        {
            createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
        }
        // 枠取り時間か判定
        else if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
        {
            createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
        }
        // 入室時間より後だったら
        else
        {
            createNewData.GetStatusData().SetNowStatus("section01");
        }

        // Runs after the status is set, whichever branch was taken.
        Close();
    }



    public void LobbyIDMaskOpenClose()
    {
        processingUI.SetLobbyIdMask();
        processingUI.ReflectLobbyIdMask();
    }

    public void LobbyIDMaskAdjust()
    {
        // Keeps the current status so the layout mode has a status to go back to.
        createNewData.GetStatusData().SetPrevStatus(createNewData.GetStatusData().GetNowStatus());
        createNewData.GetStatusData().SetNowStatus("layout");
        Close();
    }

    public void LobbyIDReinput()
    {
        createNewData.GetStatusData().SetPanelInputLobbyIDOn(true);
        processingUI.ReflectPanelInputLobbyIDObject();
        // The lobby ID input panel is shown first, then the option panel is closed.
        Close();
    }

    public void LobbyIDClose()
    {
        createNewData.GetStatusData().SetPanelInputLobbyIDOn(false);
        processingUI.ReflectPanelInputLobbyIDObject();
    }

    public void ReflectTransitionDisplay()
    {
        processingUI.SetTransitionDisplay();
        processingUI.ReflectTransitionDisplay();
    }

    public void ReflectMessageForViewersDisplay()
    {
        processingUI.SetMessageForViewersDisplay();
        processingUI.ReflectMessageForViewersDisplay();
    }

    public void ReflectSection01Slider()
    {
        processingUI.SetSection01Slider();
        processingUI.ReflectSection01Slider();
        // After any one section slider changes, the section00 slider is set again, and then that
        // section's text and cover are refreshed.
        processingUI.SetSection00Slider();
        processingUI.ReflectSection01Text();
        processingUI.ReflectSection01Cover();
    }
    public void ReflectSection02Slider()
    {
        processingUI.SetSection02Slider();
        processingUI.ReflectSection02Slider();
        processingUI.SetSection00Slider();
        processingUI.ReflectSection02Text();
        processingUI.ReflectSection02Cover();
    }

    public void ReflectSection03Slider()
    {
        processingUI.SetSection03Slider();
        processingUI.ReflectSection03Slider();
        processingUI.SetSection00Slider();
        processingUI.ReflectSection03Text();
        processingUI.ReflectSection03Cover();
    }

    public void ReflectSection01Text()
    {
        processingUI.SetSection01Text();
        processingUI.ReflectSection01Text();
    }

    public void ReflectSection02Text()
    {
        processingUI.SetSection02Text();
        processingUI.ReflectSection02Text();
    }

    public void ReflectSection03Text()
    {
        processingUI.SetSection03Text();
        processingUI.ReflectSection03Text();
    }
}
