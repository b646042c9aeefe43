/*
 * Context menu whose handlers each perform an action and then hide the menu. ListViewButton02
 * steps the shared status string forward through the stages, ListViewButton03 steps it back, and
 * ListViewButton04 jumps straight to gameStarted. The stages are home, streamerTeamJoining,
 * lobbyIDInputting, reservedViewersJoining, section01 to section03 and gameStarted. Most
 * transitions pass over a stage whose save-data flag is off or, for a section, whose slider value
 * is 0. Menu visibility is a flag in the status data that ProcessingUI redraws from, and in this
 * class the flag is only changed through OpenRightClickMenu and CloseRightClickMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightClickMenu : MonoBehaviour
{
    [SerializeField] private Button button00;
    [SerializeField] private Button button01;
    [SerializeField] private Button button02;
    [SerializeField] private Button button03;
    [SerializeField] private Button button04;
    [SerializeField] private Button button05;

    /// <summary>
    /// Sibling components looked up in Start. Every handler below dereferences createNewData or one
    /// of the others, so none may run before Start has filled them.
    /// </summary>
    private MySystem mySystem;
    private CreateNewData createNewData;
    private ProcessingUI processingUI;
    private OptionControll optionControll;
    private LobbyControll lobbyControll;
    private Test test;

    private void Start()
    {
        // GetComponent only searches this GameObject, so MySystem, CreateNewData, ProcessingUI,
        // OptionControll and LobbyControll must all sit on the same object. If one is not there
        // its field stays null, and the handler using it throws NullReferenceException.
        mySystem = GetComponent<MySystem>();
        createNewData = GetComponent<CreateNewData>();
        processingUI = GetComponent<ProcessingUI>();
        optionControll = GetComponent<OptionControll>();
        lobbyControll = GetComponent<LobbyControll>();
    }

    private void Update()
    {

    }

    /// <summary>
    /// Buttons 00, 01, 05, 06 and 07 only forward the click to another component and then hide the
    /// menu. Unlike 02 to 04 they have no pause check, so they also run while paused.
    /// </summary>
    public void ListViewButton00()
    {
        optionControll.StartBottun();
        CloseRightClickMenu();
    }
    public void ListViewButton01()
    {
        lobbyControll.PauseOpenClose();
        CloseRightClickMenu();
    }
    public void ListViewButton02()
    {
        // A paused session blocks stage changes: a message box is shown and the method returns
        // before CloseRightClickMenu is reached, so the menu stays open.
        if (createNewData.GetStatusData().GetPauseOn())
        {
            mySystem.MessageBoxOpen("一時停止を解除してから\n操作を行って下さい。");
            return;
        }


        // While the option panel is open the status is left as it is, but the menu is still closed
        // below.
        if (!createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetPauseOn())
        {
            // Forward step. Each case picks the next stage that applies, in the order
            // streamerTeamJoining, lobbyIDInputting, reservedViewersJoining, section01, section02,
            // section03, gameStarted. A status string not listed here matches no case and stays
            // unchanged.
            switch (createNewData.GetStatusData().GetNowStatus())
            {
                // From home the lobby ID stage is entered either in the first session or when the
                // lobby ID input option is on. If neither optional stage applies, the last
                // fallback is section01.
                case "home":
                    if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                    }
                    else if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetSaveData().GetLobbyIdInputOption())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section01");
                    }
                    break;

                case "streamerTeamJoining":
                    // Example: firstSession false, lobbyIdInputOption false,
                    // reservedViewersJoiningTime false, section01 slider 0 and section02 slider 3
                    // gives section02. With all three sliders at 0, transition animation 01 is
                    // enabled and the status becomes gameStarted.
                    if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetSaveData().GetLobbyIdInputOption())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                    }
                    else if (createNewData.GetSaveData().GetSection01Slider() == 0)
                    {
                        // The nested checks find the first section whose slider is not 0. The
                        // comparison is exact, so any non-zero value, however small, keeps the
                        // section in the sequence.
                        if (createNewData.GetSaveData().GetSection02Slider() == 0)
                        {
                            if (createNewData.GetSaveData().GetSection03Slider() == 0)
                            {
                                // Animation 01 is enabled in every forward case that lands on
                                // gameStarted, and in ListViewButton04 as well.
                                processingUI.EnableTransitionAnime01Object();
                                createNewData.GetStatusData().SetNowStatus("gameStarted");
                            }
                            else
                            {
                                createNewData.GetStatusData().SetNowStatus("section03");
                            }
                        }
                        else
                        {
                            createNewData.GetStatusData().SetNowStatus("section02");
                        }
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section01");
                    }
                    break;

                // lobbyIDInputting comes right before the optional reserved viewers stage and the
                // sections, so only those remain to choose from.
                case "lobbyIDInputting":
                    if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                    }
                    else if (createNewData.GetSaveData().GetSection01Slider() == 0)
                    {
                        if (createNewData.GetSaveData().GetSection02Slider() == 0)
                        {
                            if (createNewData.GetSaveData().GetSection03Slider() == 0)
                            {
                                processingUI.EnableTransitionAnime01Object();
                                createNewData.GetStatusData().SetNowStatus("gameStarted");
                            }
                            else
                            {
                                createNewData.GetStatusData().SetNowStatus("section03");
                            }
                        }
                        else
                        {
                            createNewData.GetStatusData().SetNowStatus("section02");
                        }
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section01");
                    }
                    break;

                case "reservedViewersJoining":
                    if (createNewData.GetSaveData().GetSection01Slider() == 0)
                    {
                        if (createNewData.GetSaveData().GetSection02Slider() == 0)
                        {
                            if (createNewData.GetSaveData().GetSection03Slider() == 0)
                            {
                                processingUI.EnableTransitionAnime01Object();
                                createNewData.GetStatusData().SetNowStatus("gameStarted");
                            }
                            else
                            {
                                createNewData.GetStatusData().SetNowStatus("section03");
                            }
                        }
                        else
                        {
                            createNewData.GetStatusData().SetNowStatus("section02");
                        }
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section01");
                    }
                    break;

                case "section01":
                    // Animation 00 is enabled when leaving section01 or section02, before the next
                    // stage is chosen. Leaving section01 straight for gameStarted therefore
                    // enables both 00 and 01.
                    processingUI.EnableTransitionAnime00Object();
                    // Sliders here are compared with the float literal 0f; the int 0 used in other
                    // cases converts to the same value.
                    if (createNewData.GetSaveData().GetSection02Slider() == 0f)
                    {
                        if (createNewData.GetSaveData().GetSection03Slider() == 0f)
                        {
                            processingUI.EnableTransitionAnime01Object();
                            createNewData.GetStatusData().SetNowStatus("gameStarted");
                        }
                        else
                        {
                            createNewData.GetStatusData().SetNowStatus("section03");
                        }
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section02");
                    }
                    break;

                case "section02":
                    processingUI.EnableTransitionAnime00Object();
                    if (createNewData.GetSaveData().GetSection03Slider() == 0f)
                    {
                        processingUI.EnableTransitionAnime01Object();
                        createNewData.GetStatusData().SetNowStatus("gameStarted");
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section03");
                    }
                    break;

                // section03 is the last section, so the only forward step from it is gameStarted.
                case "section03":

                    processingUI.EnableTransitionAnime01Object();
                    createNewData.GetStatusData().SetNowStatus("gameStarted");

                    break;

                // gameStarted wraps around to the front of the order.
                case "gameStarted":
                    
                    // The first-session flag is cleared before the checks below. On later passes
                    // the lobby ID stage is therefore entered only when the lobby ID input option
                    // is on.
                    if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetFirstSession(false);
                    }

                    if(createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                    }
                    else if (createNewData.GetSaveData().GetLobbyIdInputOption())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section01");
                    }

                    break;
            }
        }

        CloseRightClickMenu();
    }
    /// <summary>
    /// Backward step, the reverse of ListViewButton02: each case picks the nearest earlier stage
    /// that applies. Outside the first session, stepping back from the earliest stage wraps to
    /// gameStarted; during the first session it falls back to home.
    /// </summary>
    public void ListViewButton03()
    {
        // Same pause guard as ListViewButton02; the early return leaves the menu open.
        if (createNewData.GetStatusData().GetPauseOn())
        {
            mySystem.MessageBoxOpen("一時停止を解除してから\n操作を行って下さい。");
            return;
        }


        if (!createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetPauseOn())
        {
            switch (createNewData.GetStatusData().GetNowStatus())
            {
                case "home":
                    // During the first session home has no earlier stage, so the status stays
                    // home; otherwise the step wraps to gameStarted.
                    if (!createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("gameStarted");
                    }
                    
                    break;

                // streamerTeamJoining is the earliest optional stage, so there is nothing before
                // it but home or the wrap to gameStarted.
                case "streamerTeamJoining":
                    if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("home");
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("gameStarted");
                    }
                    
                    break;

                case "lobbyIDInputting":
                    // The order of checks mirrors the forward order: streamerTeamJoining is the
                    // nearest earlier stage, then home for a first session, then the wrap.
                    if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                    }
                    else if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("home");
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("gameStarted");
                    }
                    
                    break;

                case "reservedViewersJoining":
                    // lobbyIDInputting takes priority over streamerTeamJoining because it comes
                    // later in the forward order. A first session also leads there, since the
                    // first forward pass always enters the lobby ID stage.
                    if (createNewData.GetSaveData().GetLobbyIdInputOption())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("gameStarted");
                    }
                    
                    break;

                case "section01":
                    // Stepping back from section01 goes to the pre-section stages, latest first.
                    // Unlike section02, section03 and gameStarted, it enables no animation.
                    if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                    }
                    else if (createNewData.GetSaveData().GetLobbyIdInputOption())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                    {
                        createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("gameStarted");
                    }
                    break;

                case "section02":
                    // Example: from section02 with section01 slider 0 and
                    // reservedViewersJoiningTime on, the result is reservedViewersJoining; with
                    // section01 slider 3 it is section01.
                    processingUI.EnableTransitionAnime00Object();
                    if (createNewData.GetSaveData().GetSection01Slider() == 0)
                    {
                        if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                        {
                            createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                        }
                        else if (createNewData.GetSaveData().GetLobbyIdInputOption())
                        {
                            createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                        }
                        else if (createNewData.GetStatusData().GetFirstSession())
                        {
                            createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                        }
                        else if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                        {
                            createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                        }
                        else
                        {
                            createNewData.GetStatusData().SetNowStatus("gameStarted");
                        }
                        
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section01");
                    }
                    break;

                case "section03":
                    // Example: from section03 with section02 slider 0 and section01 slider 6, the
                    // result is section01.
                    processingUI.EnableTransitionAnime00Object();
                    if (createNewData.GetSaveData().GetSection02Slider() == 0)
                    {
                        if (createNewData.GetSaveData().GetSection01Slider() == 0)
                        {
                            if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                            {
                                createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                            }
                            else if (createNewData.GetSaveData().GetLobbyIdInputOption())
                            {
                                createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                            }
                            else if (createNewData.GetStatusData().GetFirstSession())
                            {
                                createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                            }
                            else if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                            {
                                createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                            }
                            else
                            {
                                createNewData.GetStatusData().SetNowStatus("gameStarted");
                            }
                            
                        }
                        else
                        {
                            createNewData.GetStatusData().SetNowStatus("section01");
                        }
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section02");
                    }
                    break;

                case "gameStarted":
                    // From gameStarted the search runs from section03 backwards, so the latest
                    // section with a non-zero slider wins. If all three are 0 the pre-section
                    // stages are checked, and when none applies the status is set to gameStarted
                    // again, with only animation 00 enabled.
                    processingUI.EnableTransitionAnime00Object();
                    if (createNewData.GetSaveData().GetSection03Slider() == 0)
                    {
                        if (createNewData.GetSaveData().GetSection02Slider() == 0)
                        {
                            if (createNewData.GetSaveData().GetSection01Slider() == 0)
                            {
                                if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                                {
                                    createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                                }
                                else if (createNewData.GetSaveData().GetLobbyIdInputOption())
                                {
                                    createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                                }
                                else if (createNewData.GetStatusData().GetFirstSession())
                                {
                                    createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                                }
                                else if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
                                {
                                    createNewData.GetStatusData().SetNowStatus("streamerTeamJoining");
                                }
                                else
                                {
                                    createNewData.GetStatusData().SetNowStatus("gameStarted");
                                }
                                
                            }
                            else
                            {
                                createNewData.GetStatusData().SetNowStatus("section01");
                            }
                        }
                        else
                        {
                            createNewData.GetStatusData().SetNowStatus("section02");
                        }
                    }
                    else
                    {
                        createNewData.GetStatusData().SetNowStatus("section03");
                    }
                    break;
            }
        }

        CloseRightClickMenu();
    }
    /// <summary>
    /// Jumps past all remaining stages. After the same pause guard, and only while the option panel
    /// is closed, it enables animation 01 and sets gameStarted from any status, including
    /// gameStarted itself.
    /// </summary>
    public void ListViewButton04()
    {
        if (createNewData.GetStatusData().GetPauseOn())
        {
            mySystem.MessageBoxOpen("一時停止を解除してから\n操作を行って下さい。");
            return;
        }

        if (!createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetPauseOn())
        {
            processingUI.EnableTransitionAnime01Object();
            createNewData.GetStatusData().SetNowStatus("gameStarted");
        }

        CloseRightClickMenu();
    }
    public void ListViewButton05()
    {
        optionControll.Open();
        CloseRightClickMenu();
    }

    public void ListViewButton06()
    {
        optionControll.LobbyIDReinput();
        CloseRightClickMenu();
    }

    public void ListViewButton07()
    {
        mySystem.ApplicationQuit();
        CloseRightClickMenu();
    }

    /// <summary>
    /// Only hides the menu.
    /// </summary>
    public void ListViewButton000()
    {
        CloseRightClickMenu();
    }

    public void OpenRightClickMenu()
    {
        // The flag is set before ReflectRightClickMenuObject is called. That method takes no
        // argument, so the new state can only reach it through the status data.
        createNewData.GetStatusData().SetRightClickMenuOn(true);
        processingUI.ReflectRightClickMenuObject();
    }

    public void CloseRightClickMenu()
    {
        createNewData.GetStatusData().SetRightClickMenuOn(false);
        processingUI.ReflectRightClickMenuObject();
    }

    public void OpenCloseRightClickMenu()
    {
        // The toggle follows the stored flag rather than anything on screen, which keeps it in
        // step with the Open and Close methods.
        if (createNewData.GetStatusData().GetRightClickMenuOn())
        {
            CloseRightClickMenu();
        }
        else
        {
            OpenRightClickMenu();
        }
    }

}
