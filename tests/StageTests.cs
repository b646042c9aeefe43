/*
 * Checks how the overlay moves between its stages and what each move shows, hides or stores. The
 * stages are home, streamerTeamJoining, lobbyIDInputting, reservedViewersJoining, the sections,
 * gameStarted and layout, and they are driven by keys, clicks, the wheel and menu buttons. Each
 * test starts a fresh Overlay at home with the options panel open. Many first close the options,
 * because the tests here show several inputs being ignored while it is up. The stage name comes
 * from the status data; timers, lobby ID and layout values come from the scene's data and objects.
 */
using UnityEngine;
using Xunit;

public class StageTests
{
    [Fact]
    public void StartingARoundClosesPauseAndOptions()
    {
        Overlay overlay = new Overlay();
        // Starting a round from the options panel moves to streamerTeamJoining. It closes both the
        // options and the pause panel and shows the streamer-team panel.
        overlay.Run("call LobbyControll.PauseOpen", "call OptionControll.StartBottun");
        Assert.Equal("streamerTeamJoining", overlay.Stage);
        Assert.False(overlay.Shown("optionObject"));
        Assert.False(overlay.Shown("pauseObject"));
        Assert.True(overlay.Shown("panelStreamerTeamOnJoiningObject"));

        // With the streamer-team joining time and the lobby ID input option both switched off,
        // list button 00 of the right-click menu lands on lobbyIDInputting.
        overlay.Run("set toggleStreamerTeamJoiningTime False", "call ProcessingUI.SetStreamerTeamJoiningTime",
            "set toggleLobbyIdInputOption False", "call ProcessingUI.SetLobbyIdInputOption", "call RightClickMenu.ListViewButton00");
        Assert.Equal("lobbyIDInputting", overlay.Stage);
    }

    [Fact]
    public void SteppingForwardShowsEachStage()
    {
        Overlay overlay = new Overlay();
        // An UpArrow pressed with the options open, and another with the right-click menu open,
        // both leave the stage at home.
        overlay.Run("key UpArrow", "call OptionControll.Close", "rightclick", "key UpArrow", "rightclick");
        Assert.Equal("home", overlay.Stage);
        // With nothing open, UpArrow and then RightArrow take two steps from home to
        // lobbyIDInputting. That swaps the streamer-team panel for the lobby ID panel.
        overlay.Run("key UpArrow", "key RightArrow");
        Assert.Equal("lobbyIDInputting", overlay.Stage);
        Assert.True(overlay.Shown("panelInputLobbyIDObject"));
        Assert.False(overlay.Shown("panelStreamerTeamOnJoiningObject"));

        // Two clicks and list button 02 reach section01. Its label switches to the running text,
        // section02 keeps its waiting text and the cover image turns off. The marker sits at x
        // −405 with the given colour, and the timer is 60, matching section01's default label of
        // 60秒.
        overlay.Run("click", "click", "call RightClickMenu.ListViewButton02");
        Assert.Equal("section01", overlay.Stage);
        Assert.Equal("本日初参加の人\n入室中！", overlay.Text("section01Tmp"));
        Assert.Equal("連続参加ではない人\n待機中", overlay.Text("section02Tmp"));
        Assert.False(overlay.scene.Get<UnityEngine.UI.Image>("section01Cover").enabled);
        Assert.True(overlay.Shown("section00Object"));
        Assert.Equal("(-405.0, -265.0, 0.0)", overlay.scene.Get<GameObject>("section00Object").transform.localPosition.ToString("F1"));
        Assert.Equal(new Color(1f, 0.86f, 0.36f, 1f), overlay.scene.Get<UnityEngine.UI.Image>("section00Image").color);
        Assert.Equal(60f, overlay.scene.Data.GetTimerData().timerMax);

        // A downward wheel step advances to section02 and plays the first transition. It moves the
        // marker from x −405 to x 0 while keeping y at −265.
        overlay.Run("wheel -1");
        Assert.Equal("section02", overlay.Stage);
        Assert.True(overlay.Shown("transitionAnime00Object"));
        Assert.Equal("(0.0, -265.0, 0.0)", overlay.scene.Get<GameObject>("section00Object").transform.localPosition.ToString("F1"));
    }

    [Fact]
    public void TheWheelIsThrottledForHalfASecond()
    {
        Overlay overlay = new Overlay();
        // The second wheel step comes at once and is dropped, so two steps move only from home to
        // streamerTeamJoining.
        overlay.Run("call OptionControll.Close", "wheel -1", "wheel -1");
        Assert.Equal("streamerTeamJoining", overlay.Stage);
        // After 0.6 of waiting a further step is accepted, which moves on to lobbyIDInputting.
        overlay.Run("wait 0.6", "wheel -1");
        Assert.Equal("lobbyIDInputting", overlay.Stage);
    }

    [Fact]
    public void SectionsWithTheSliderAtZeroAreSkippedBothWays()
    {
        Overlay overlay = new Overlay();
        // Setting section02's slider to 0 still lets four RightArrow presses reach section01, and
        // section02's label shows a dash.
        overlay.Run("set sliderSection02Slider 0", "call OptionControll.ReflectSection02Slider", "call OptionControll.Close",
            "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow");
        Assert.Equal("section01", overlay.Stage);
        Assert.Equal("―", overlay.Text("section02Tmp"));
        // From section01, RightArrow skips the zeroed section02 and goes straight to section03,
        // and LeftArrow skips it again on the way back.
        overlay.Run("key RightArrow");
        Assert.Equal("section03", overlay.Stage);
        overlay.Run("key LeftArrow");
        Assert.Equal("section01", overlay.Stage);
    }

    [Fact]
    public void TheFirstSessionEndsWhenMovingOnFromGameStarted()
    {
        Overlay overlay = new Overlay();
        // LeftArrow at home does not move the stage.
        overlay.Run("call OptionControll.Close", "key LeftArrow");
        Assert.Equal("home", overlay.Stage);
        // A middle click jumps to gameStarted, and RightArrow from there goes to
        // streamerTeamJoining and clears the first-session flag.
        overlay.Run("middleclick", "key RightArrow");
        Assert.Equal("streamerTeamJoining", overlay.Stage);
        Assert.False(overlay.scene.Data.GetStatusData().GetFirstSession());
        // An upward wheel step from streamerTeamJoining goes back to gameStarted. List button 03
        // then jumps to section03 with its running text.
        overlay.Run("wheel 1");
        Assert.Equal("gameStarted", overlay.Stage);
        overlay.Run("call RightClickMenu.ListViewButton03");
        Assert.Equal("section03", overlay.Stage);
        Assert.Equal("その他の人\n入室中！", overlay.Text("section03Tmp"));
    }

    [Fact]
    public void JumpingToGameStartedIsHeldBackByOptionsPauseAndLayout()
    {
        Overlay overlay = new Overlay();
        // DownArrow with the options open leaves the stage at home.
        overlay.Run("key DownArrow");
        Assert.Equal("home", overlay.Stage);
        // LobbyIDMaskAdjust enters layout, and the middle click there does not jump to
        // gameStarted.
        overlay.Run("call OptionControll.LobbyIDMaskAdjust", "middleclick");
        Assert.Equal("layout", overlay.Stage);
        // Escape leaves layout for home. Then, with the pause open, list button 04 also does not
        // jump.
        overlay.Run("key Escape", "call OptionControll.Close", "call LobbyControll.PauseOpen", "call RightClickMenu.ListViewButton04");
        Assert.Equal("home", overlay.Stage);
        // Only with the pause and the options both closed does the middle click reach gameStarted.
        // It plays the second transition and hides the marker.
        overlay.Run("call LobbyControll.PauseClose", "call OptionControll.Close", "middleclick");
        Assert.Equal("gameStarted", overlay.Stage);
        Assert.True(overlay.Shown("transitionAnime01Object"));
        Assert.False(overlay.Shown("section00Object"));
    }

    [Fact]
    public void ALobbyIDIsCutToEightDigitsAndShownInTwoGroups()
    {
        Overlay overlay = new Overlay();
        // StartBottun and UpArrow reach the lobby ID stage. Of the ten digits typed, only the
        // first eight stay, and the hint text turns to colour (0.7, 0, 0).
        overlay.Run("call OptionControll.StartBottun", "key UpArrow", "set inputLobbyIDInputField 0123456789", "call LobbyControll.inputLobbyIDValueChanged");
        Assert.Equal("01234567", overlay.scene.Get<UnityEngine.UI.InputField>("inputLobbyIDInputField").text);
        Assert.Equal(new Color(0.7f, 0f, 0f, 1f), overlay.scene.Get<UnityEngine.UI.Text>("inputLobbyIDChildText").color);

        // Ending the edit shows the eight digits as two groups of four separated by a space.
        overlay.Run("call LobbyControll.inputLobbyIDEndEdit");
        Assert.Equal("0123 4567", overlay.Text("lobbyIDText"));
        overlay.Run("call ProcessingUI.SetLobbyIDText");
        // The stored ID is numeric, so "01234567" becomes 1234567 and the leading zero is lost. By
        // now the stage has moved on to reservedViewersJoining and the lobby ID panel is closed.
        Assert.Equal(1234567, overlay.scene.Data.GetStatusData().GetLobbyID());
        Assert.Equal("reservedViewersJoining", overlay.Stage);
        Assert.False(overlay.Shown("panelInputLobbyIDObject"));
    }

    [Fact]
    public void ALobbyIDOutsideItsStageClosesThePanelAndAShortOneIsIgnored()
    {
        Overlay overlay = new Overlay();
        // List button 06 opens the lobby ID panel at home. A four-digit entry is ignored: the
        // panel stays open and the label stays empty.
        overlay.Run("call RightClickMenu.ListViewButton06", "set inputLobbyIDInputField 1234", "call LobbyControll.inputLobbyIDEndEdit");
        Assert.True(overlay.Shown("panelInputLobbyIDObject"));
        Assert.Equal("", overlay.Text("lobbyIDText"));

        // A full eight-digit entry is accepted outside lobbyIDInputting. The label is formatted,
        // the stage stays home and the panel closes.
        overlay.Run("set inputLobbyIDInputField 87654321", "call LobbyControll.inputLobbyIDEndEdit");
        Assert.Equal("8765 4321", overlay.Text("lobbyIDText"));
        Assert.Equal("home", overlay.Stage);
        Assert.False(overlay.Shown("panelInputLobbyIDObject"));

        // Reopening for re-entry and then closing leaves the panel hidden.
        overlay.Run("call OptionControll.LobbyIDReinput", "call OptionControll.LobbyIDClose");
        Assert.False(overlay.Shown("panelInputLobbyIDObject"));
    }

    [Fact]
    public void TheMaskOptionMakesTheFieldAPasswordField()
    {
        Overlay overlay = new Overlay();
        // Turning the mask option on switches the field to a password field and saves the option
        // as true.
        overlay.Run("set toggleLobbyIdInputMask True", "call LobbyControll.inputLobbyIDContentTypeChanged");
        Assert.Equal(UnityEngine.UI.InputField.ContentType.Password, overlay.scene.Get<UnityEngine.UI.InputField>("inputLobbyIDInputField").contentType);
        Assert.True(overlay.Saved.GetLobbyIdInputMask());
    }

    [Fact]
    public void LayoutEditingShowsTheTargetAndEnterOrBackspaceEndIt()
    {
        Overlay overlay = new Overlay();
        // Turning the mask toggle off hides the mask object.
        overlay.Run("set toggleLobbyIdMask False", "call OptionControll.LobbyIDMaskOpenClose");
        Assert.False(overlay.Shown("lobbyIdMaskParentObject"));
        // The mask adjust call puts the overlay into layout, showing the target and hiding the
        // options.
        overlay.Run("call OptionControll.StartBottun", "call OptionControll.LobbyIDMaskAdjust");
        Assert.Equal("layout", overlay.Stage);
        Assert.True(overlay.Shown("lobbyIdMaskTargetParentObject"));
        Assert.False(overlay.Shown("optionObject"));

        // Backspace discards the moved position. The mask reads (−482, 263.5) with size 130 × 50,
        // not the (10, 10) that was set.
        overlay.Run("set lobbyIDMaskParentImage 10, 10, 0", "key Backspace");
        RectTransform mask = overlay.scene.Get<RectTransform>("lobbyIDMaskParentImage");
        Assert.Equal("(-482.0, 263.5, 0.0) (130.0, 50.0)", mask.localPosition.ToString("F1") + " " + mask.sizeDelta.ToString("F1"));

        // Return ends layout back at streamerTeamJoining, the stage it was entered from. It
        // reopens the options and hides the target.
        overlay.Run("key Return");
        Assert.Equal("streamerTeamJoining", overlay.Stage);
        Assert.True(overlay.Shown("optionObject"));
        Assert.False(overlay.Shown("lobbyIdMaskTargetParentObject"));
    }
}
