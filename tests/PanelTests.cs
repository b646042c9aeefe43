/*
 * Drives the overlay's panels through the Overlay helper. Each test builds a fresh scene with its
 * own PlayerPrefs folder and feeds it scripted lines: method calls, keys, clicks, set values and
 * waits. It then asserts which objects are active, what the labels read and what lands in the save
 * data. Every line acts on the state the earlier lines left, so the order of lines within a Run
 * call is part of what each test checks.
 */
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    [Fact]
    public void ADoubleClickInASectionPausesAndTheOverlayWaitsForTheUnpause()
    {
        Overlay overlay = new Overlay();
        // The options panel starts open, so it is closed first. Four RightArrow presses then carry
        // the stage from home to section01, the same count StageTests relies on. The two clicks
        // that follow pause it.
        overlay.Run("call OptionControll.Close", "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "click", "click");
        Assert.Equal("section01", overlay.Stage);
        Assert.True(overlay.Shown("pauseObject"));

        // While paused, the right-click menu's second list button is refused: the stage stays
        // section01 and the message box comes up with the unpause text instead.
        overlay.Run("call RightClickMenu.ListViewButton02");
        Assert.Equal("section01", overlay.Stage);
        Assert.Equal("一時停止を解除してから\n操作を行って下さい。", overlay.Text("messageBoxText"));
        Assert.True(overlay.Shown("messageBoxObject"));

        // Button01, LeftArrow, PauseOpen and UpArrow all leave the stage at section01 while the
        // pause holds. The section01 label keeps the text it shows at home, and the
        // reserved-viewers panel stays up.
        overlay.Run("call RightClickMenu.ListViewButton01", "key LeftArrow", "call LobbyControll.PauseOpen", "key UpArrow");
        Assert.Equal("section01", overlay.Stage);
        Assert.Equal("本日初参加の人\n待機中", overlay.Text("section01Tmp"));
        Assert.True(overlay.Shown("panelReservedViewersOnJoiningObject"));
        // Only PauseOpenClose lifts the pause here. The label then switches to the text StageTests
        // expects for a running section01, and the reserved-viewers panel hides.
        overlay.Run("call LobbyControll.PauseOpenClose");
        Assert.False(overlay.Shown("pauseObject"));
        Assert.Equal("本日初参加の人\n入室中！", overlay.Text("section01Tmp"));
        Assert.False(overlay.Shown("panelReservedViewersOnJoiningObject"));
    }

    [Fact]
    public void EscapeClosesTheAboutScreenThenTheMenuThenTogglesOptions()
    {
        Overlay overlay = new Overlay();
        // Opening the about screen and then reflecting the right-click menu leaves that menu
        // hidden, so the later right click is what brings it up.
        overlay.Run("call OptionControll.Close", "call AboutApplicationControll.Open", "call ProcessingUI.SetAboutApplicationMenuObject", "call ProcessingUI.ReflectRightClickMenuObject");
        Assert.False(overlay.Shown("rightClickMenuObject"));
        // Escape is checked innermost first: the first press closes the about screen, the next
        // closes the right-click menu, and only the third, with both gone, opens the options.
        overlay.Run("key Escape", "rightclick", "call AboutApplicationControll.Open");
        Assert.True(overlay.Shown("aboutApplicationMenuObject"));
        overlay.Run("key Escape");
        Assert.False(overlay.Shown("aboutApplicationMenuObject"));
        Assert.True(overlay.Shown("rightClickMenuObject"));
        overlay.Run("key Escape");
        Assert.False(overlay.Shown("rightClickMenuObject"));
        Assert.False(overlay.Shown("optionObject"));
        overlay.Run("key Escape");
        Assert.True(overlay.Shown("optionObject"));
        overlay.Run("call OptionControll.OpenClose");
        Assert.False(overlay.Shown("optionObject"));
        // After OpenClose has toggled the options shut, list button 05 of the right-click menu
        // opens them again.
        overlay.Run("call RightClickMenu.ListViewButton05");
        Assert.True(overlay.Shown("optionObject"));
    }

    [Fact]
    public void TheRightClickMenuOpensOnlyWithTheOptionsClosed()
    {
        Overlay overlay = new Overlay();
        // With the options open, as they are at start, a right click does not show the menu.
        overlay.Run("rightclick");
        Assert.False(overlay.Shown("rightClickMenuObject"));
        overlay.Run("call OptionControll.Close", "rightclick");
        Assert.True(overlay.Shown("rightClickMenuObject"));
        overlay.Run("rightclick");
        Assert.False(overlay.Shown("rightClickMenuObject"));
        // A right click toggles the menu, and ListViewButton000 also closes it.
        overlay.Run("rightclick", "call RightClickMenu.ListViewButton000");
        Assert.False(overlay.Shown("rightClickMenuObject"));
    }

    [Fact]
    public void ChangedOptionsLandInTheSettingsAndShow()
    {
        Overlay overlay = new Overlay();
        // Each set line is paired with the call that applies that control. After these calls the
        // transition and annotation objects are hidden and the dropdown choice 2 is stored.
        overlay.Run("set toggleTransitionDisplay False", "call OptionControll.ReflectTransitionDisplay",
            "set toggleMessageForViewersDisplay False", "call OptionControll.ReflectMessageForViewersDisplay",
            "set dropdownMessageForViewersDisplaySelect 2", "call ProcessingUI.SetMessageForViewersDisplaySelect");
        Assert.False(overlay.Shown("transitionParentObject"));
        Assert.False(overlay.Shown("parentTextAnnotationObject"));
        Assert.Equal(2, overlay.Saved.GetMessageForViewersDisplaySelect());

        // A section03 slider value of 4.5 shows as 45秒 and is saved as 4.5f. A section01 value of
        // 0 shows the unused label, puts a dash in section01Tmp and enables its cover image.
        overlay.Run("set sliderSection03Slider 4.5", "call SliderDuration3.Method", "set sliderSection01Slider 0", "call OptionControll.ReflectSection01Slider");
        Assert.Equal("45秒", overlay.Text("textSection03Slider"));
        Assert.Equal(4.5f, overlay.Saved.GetSection03Slider());
        Assert.Equal("使わない", overlay.Text("textSection01Slider"));
        Assert.Equal("―", overlay.Text("section01Tmp"));
        Assert.True(overlay.scene.Get<Image>("section01Cover").enabled);

        // The set line leaves the section02 name empty. The label then reads the same text
        // StageTests sees for section02 with default settings.
        overlay.Run("set inputfieldSection02Text ", "call OptionControll.ReflectSection02Text");
        Assert.Equal("連続参加ではない人\n待機中", overlay.Text("section02Tmp"));
    }

    [Fact]
    public void ASliderOfTheRunningSectionSetsTheTimer()
    {
        Overlay overlay = new Overlay();
        // Five RightArrow presses reach section02, one step past section01.
        overlay.Run("call OptionControll.Close", "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow", "key RightArrow");
        Assert.Equal("section02", overlay.Stage);
        overlay.Run("set sliderSection01Slider 1", "call SliderDuration1.Method");
        // Changing section01's slider leaves timerMax at 30, which matches section02's default
        // label of 30秒, so only the running section's slider moves the timer.
        Assert.Equal(30f, overlay.scene.Data.GetTimerData().timerMax);
        overlay.Run("set sliderSection02Slider 2", "call SliderDuration2.Method");
        Assert.Equal(20f, overlay.scene.Data.GetTimerData().timerMax);
    }

    [Fact]
    public void TheMessageBoxClosesAndEmptiesASecondLater()
    {
        Overlay overlay = new Overlay();
        overlay.Run("call MySystem.MessageBoxOpen 保存しました");
        Assert.True(overlay.Shown("messageBoxObject"));
        Assert.Equal("保存しました", overlay.Text("messageBoxText"));
        // The box is still shown after 0.9 of waiting and gone after a further 0.2, so it closes,
        // and its text is emptied, somewhere between 0.9 and 1.1.
        overlay.Run("wait 0.9");
        Assert.True(overlay.Shown("messageBoxObject"));
        overlay.Run("wait 0.2");
        Assert.False(overlay.Shown("messageBoxObject"));
        Assert.Equal("", overlay.Text("messageBoxText"));
    }
}
