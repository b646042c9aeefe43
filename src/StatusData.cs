/*
 * Plain shared state: every field has a setter that only assigns, and most fields have a getter.
 * Nothing validates a value or raises an event. Scripts reach the one instance through
 * CreateNewData.GetStatusData. A change reaches the screen only when a script then asks
 * ProcessingUI to reflect it, as AboutApplicationControll does after SetAboutApplicationMenuOn.
 */
using UnityEngine;

/// <summary>
/// Live state of the overlay: the stage, what is open and the lobby ID. It is not saved between runs;
/// each start begins at home in the first session.
/// </summary>
[System.Serializable]
public class StatusData
{
    /// <summary>
    /// Read by Scene.Changes as the stage line after every typed input.
    /// </summary>
    public string nowStatus = "home";
    /// <summary>
    /// Null until SetPrevStatus is first called; changing nowStatus does not fill it.
    /// </summary>
    public string prevStatus;
    /// <summary>
    /// Stays true until some script clears it with SetFirstSession(false).
    /// </summary>
    public bool firstSession = true;
    public bool pauseOn;
    public bool optionPanelOn;
    public bool rightClickMenuOn;
    public bool aboutApplicationMenuOn;
    /// <summary>
    /// These four flags begin true; every other On flag starts false by default.
    /// </summary>
    public bool panelBaseOn = true;
    public bool iconCountOn = true;
    public bool textAnnotationOn = true;
    public bool panelLobbyIDOn = true;
    public bool panelStreamerTeamOnJoiningOn;
    public bool panelReservedViewersOnJoiningOn;
    public bool panelInputLobbyIDOn;
    public bool panelCoverOn;
    public bool panelLobbyIDMaskTargetOn;
    /// <summary>
    /// An opaque colour (alpha 1) with components on the 0 to 1 scale, not 0 to 255.
    /// </summary>
    public Color textInputLobbyIDColor = new Color(0.07f, 0.15f, 0.25f, 1.0f);
    /// <summary>
    /// 0 until SetLobbyID is called; as an int it keeps only the number, so an ID typed with
    /// leading zeros reads back without them.
    /// </summary>
    public int lobbyID;
    public bool timerObjectOn;
    public bool timerIconOn;
    /// <summary>
    /// The three section cover flags and the two flags below messageBoxText have setters but no
    /// getters, so they are read through these public fields.
    /// </summary>
    public bool section01CoverOn;
    public bool section02CoverOn;
    public bool section03CoverOn;
    public bool messageBoxOn;
    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    public string messageBoxText = "";
    public bool dmvd00Flag;
    public bool dmvdTextChangedFlag;

    //nowStatus
    public void SetNowStatus(string nowStatus)
    {
        // Takes any string with no check against known stages, and leaves prevStatus alone, so a
        // caller that wants the previous stage kept must call SetPrevStatus(GetNowStatus()) first.
        this.nowStatus = nowStatus;
    }
    //prevStatus
    public void SetPrevStatus(string prevStatus)
    {
        this.prevStatus = prevStatus;
    }
    //firstSession
    public void SetFirstSession(bool firstSession)
    {
        this.firstSession = firstSession;
    }
    //pauseOn
    public void SetPauseOn(bool pauseOn)
    {
        this.pauseOn = pauseOn;
    }
    //optionPanelOn
    public void SetOptionPanelOn(bool optionPanelOn)
    {
        this.optionPanelOn = optionPanelOn;
    }
    //rightClickMenuOn
    public void SetRightClickMenuOn(bool rightClickMenuOn)
    {
        this.rightClickMenuOn = rightClickMenuOn;
    }
    //aboutApplicationMenuOn
    public void SetAboutApplicationMenuOn(bool aboutApplicationMenuOn)
    {
        // AboutApplicationControll.Open calls this with true and Close calls it with false, each
        // followed by ProcessingUI.ReflectAboutApplicationMenuObject.
        this.aboutApplicationMenuOn = aboutApplicationMenuOn;
    }
    //panelBaseOn
    public void SetPanelBaseOn(bool panelBaseOn)
    {
        this.panelBaseOn = panelBaseOn;
    }
    //iconCountOn
    public void SetIconCountOn(bool iconCountOn)
    {
        this.iconCountOn = iconCountOn;
    }
    //textAnnotationOn
    public void SetTextAnnotationOn(bool textAnnotationOn)
    {
        this.textAnnotationOn = textAnnotationOn;
    }
    //panelLobbyIDOn
    public void SetPanelLobbyIDOn(bool panelLobbyIDOn)
    {
        this.panelLobbyIDOn = panelLobbyIDOn;
    }
    //panelStreamerTeamOnJoiningOn
    public void SetPanelStreamerTeamOnJoiningOn(bool panelStreamerTeamOnJoiningOn)
    {
        this.panelStreamerTeamOnJoiningOn = panelStreamerTeamOnJoiningOn;
    }
    //panelReservedViewersOnJoiningOn
    public void SetPanelReservedViewersOnJoiningOn(bool panelReservedViewersOnJoiningOn)
    {
        this.panelReservedViewersOnJoiningOn = panelReservedViewersOnJoiningOn;
    }
    //panelInputLobbyIDOn
    public void SetPanelInputLobbyIDOn(bool panelInputLobbyIDOn)
    {
        this.panelInputLobbyIDOn = panelInputLobbyIDOn;
    }
    //panelCoverOn
    public void SetPanelCoverOn(bool panelCoverOn)
    {
        this.panelCoverOn = panelCoverOn;
    }
    //panelLobbyIDMaskTargetOn
    public void SetPanelLobbyIDMaskTargetOn(bool panelLobbyIDMaskTargetOn)
    {
        this.panelLobbyIDMaskTargetOn = panelLobbyIDMaskTargetOn;
    }
    //textInputLobbyIDColor
    public void SetTextInputLobbyIDColor(Color textInputLobbyIDColor)
    {
        // Color is a struct, so the stored value is a copy and later changes to the caller's
        // variable do not reach it; the same holds for what GetTextInputLobbyIDColor returns.
        this.textInputLobbyIDColor = textInputLobbyIDColor;
    }
    //lobbyID
    public void SetLobbyID(int lobbyID)
    {
        // Stores any int, zero and negatives included, with no range check.
        this.lobbyID = lobbyID;
    }
    //timerObjectOn
    public void SetTimerObjectOn(bool timerObjectOn)
    {
        this.timerObjectOn = timerObjectOn;
    }
    //timerIconOn
    public void SetTimerIconOn(bool timerIconOn)
    {
        this.timerIconOn = timerIconOn;
    }
    //section01CoverOn
    public void SetSection01CoverOn(bool section01CoverOn)
    {
        this.section01CoverOn = section01CoverOn;
    }
    //section02CoverOn
    public void SetSection02CoverOn(bool section02CoverOn)
    {
        this.section02CoverOn = section02CoverOn;
    }
    //section03CoverOn
    public void SetSection03CoverOn(bool section03CoverOn)
    {
        this.section03CoverOn = section03CoverOn;
    }
    //messageBoxOn
    public void SetMessageBoxOn(bool messageBoxOn)
    {
        // The flag and the text are separate: SetMessageBoxText does not set messageBoxOn, and
        // SetMessageBoxOn(false) keeps the old text.
        this.messageBoxOn = messageBoxOn;
    }
    //messageBoxText
    public void SetMessageBoxText(string messageBoxText)
    {
        this.messageBoxText = messageBoxText;
    }
    //dmvd00Flag
    public void SetDmvd00Flag(bool dmvd00Flag)
    {
        this.dmvd00Flag = dmvd00Flag;
    }
    //dmvdTextChangedFlag
    public void SetDmvdTextChangedFlag(bool dmvdTextChangedFlag)
    {
        this.dmvdTextChangedFlag = dmvdTextChangedFlag;
    }
    //nowStatus
    public string GetNowStatus()
    {
        // Scene.Changes calls this after every typed line to print the stage.
        return nowStatus;
    }
    //prevStatus
    public string GetPrevStatus()
    {
        return prevStatus;
    }
    //firstSession
    public bool GetFirstSession()
    {
        return firstSession;
    }
    //pauseOn
    public bool GetPauseOn()
    {
        return pauseOn;
    }
    //optionPanelOn
    public bool GetOptionPanelOn()
    {
        return optionPanelOn;
    }
    //rightClickMenuOn
    public bool GetRightClickMenuOn()
    {
        return rightClickMenuOn;
    }
    //aboutApplicationMenuOn
    public bool GetAboutApplicationMenuOn()
    {
        return aboutApplicationMenuOn;
    }
    //panelBaseOn
    public bool GetPanelBaseOn()
    {
        return panelBaseOn;
    }
    //iconCountOn
    public bool GetIconCountOn()
    {
        return iconCountOn;
    }
    //textAnnotationOn
    public bool GetTextAnnotationOn()
    {
        return textAnnotationOn;
    }
    //panelLobbyIDOn
    public bool GetPanelLobbyIDOn()
    {
        return panelLobbyIDOn;
    }
    //panelStreamerTeamOnJoiningOn
    public bool GetPanelStreamerTeamOnJoiningOn()
    {
        return panelStreamerTeamOnJoiningOn;
    }
    //panelReservedViewersOnJoiningOn
    public bool GetPanelReservedViewersOnJoiningOn()
    {
        return panelReservedViewersOnJoiningOn;
    }
    //panelInputLobbyIDOn
    public bool GetPanelInputLobbyIDOn()
    {
        return panelInputLobbyIDOn;
    }
    //panelCoverOn
    public bool GetPanelCoverOn()
    {
        return panelCoverOn;
    }
    //panelLobbyIDMaskTargetOn
    public bool GetPanelLobbyIDMaskTargetOn()
    {
        return panelLobbyIDMaskTargetOn;
    }
    //textInputLobbyIDColor
    public Color GetTextInputLobbyIDColor()
    {
        return textInputLobbyIDColor;
    }
    //lobbyID
    public int GetLobbyID()
    {
        return lobbyID;
    }
    //timerObjectOn
    public bool GetTimerObjectOn()
    {
        return timerObjectOn;
    }
    //timerIconOn
    public bool GetTimerIconOn()
    {
        return timerIconOn;
    }
    //messageBoxOn
    public bool GetMessageBoxOn()
    {
        return messageBoxOn;
    }
    //messageBoxText
    public string GetMessageBoxText()
    {
        // Gives "" until SetMessageBoxText is called.
        return messageBoxText;
    }
}
