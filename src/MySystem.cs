/*
 * Turns mouse and keyboard input into moves through a sequence of status values by rewriting a
 * status string kept in the status data that CreateNewData returns, with save-data flags and three
 * section sliders deciding which stages are skipped. Start fetches sibling components on this
 * GameObject and has ProcessingUI show the stored options, status and layout; Update then runs at
 * most one input branch per frame through one else-if chain. A coroutine times the double-click
 * window, a float timer spaces out wheel steps, and another coroutine closes the message box. On
 * quit the live layout is written into save data, which is stored in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using TMPro;

public class MySystem : MonoBehaviour
{
    /// <summary>
    /// Found in Start with GetComponent on this same GameObject and looked up again only in
    /// OnApplicationQuit. Every input branch reads its status data (current status, panel and pause
    /// flags, first-session flag) and its save data (stage flags and section sliders) through it,
    /// so Update and the message box methods throw if it is missing.
    /// </summary>
    private CreateNewData createNewData;        //CreateNewDataゲームオブジェクトにアタッチされているスクリプト

    /// <summary>
    /// Pushes data to the scene: Start uses it to show options, status and layout, transition steps
    /// enable its two transition animation objects, Backspace and quit redraw the layout through
    /// it, and the message box methods refresh the box with it.
    /// </summary>
    private ProcessingUI processingUI;        //MySystem01ゲームオブジェクトにアタッチされているスクリプト
    /// <summary>
    /// Esc toggles its panel through OpenClose, and Enter opens it with Open when leaving layout
    /// editing.
    /// </summary>
    private OptionControll optionControll;      //MySystem01ゲームオブジェクトにアタッチされているスクリプト
    /// <summary>
    /// Opened or closed by a right click unless the option panel is open, and closed by Esc when
    /// the About menu is not open.
    /// </summary>
    private RightClickMenu rightClickMenu;      //MySystem01ゲームオブジェクトにアタッチされているスクリプト
    /// <summary>
    /// Esc closes it before doing anything else whenever the About menu flag is set.
    /// </summary>
    private AboutApplicationControll aboutApplicationControll; //MySystem01ゲームオブジェクトにアタッチされているスクリプト
    /// <summary>
    /// Only its PauseOpenClose is used, as the fallback of the double-click and Up-arrow tables for
    /// any status they do not list, such as the three sections.
    /// </summary>
    private LobbyControll lobbyControll;        //MySystem01ゲームオブジェクトにアタッチされているスクリプト

    [SerializeField]
    private GameObject optionObject;

    /// <summary>
    /// True from a first left click until DoubleClickCorou clears it after doubleClickInterval
    /// seconds; a second left click while it is true is handled as a double click and clears it at
    /// once.
    /// </summary>
    private bool clickedOnce;
    /// <summary>
    /// Length of the double-click window in seconds, set to 0.4 in Start.
    /// </summary>
    private float doubleClickInterval;

    /// <summary>
    /// Wheel debounce timer in seconds. Zero means a wheel step may act; a wheel step adds one
    /// deltaTime to make it nonzero, and the top of Update keeps adding deltaTime until it reaches
    /// mouseWheelIntervalMax, then sets it back to zero. At 60 frames per second one step sets it
    /// near 0.017, and about 30 frames pass before it reaches 0.5 and wheel input is accepted
    /// again.
    /// </summary>
    private float mouseWheelInterval;
    /// <summary>
    /// Upper bound of the debounce timer, 0.5 seconds, set in Start.
    /// </summary>
    private float mouseWheelIntervalMax;


    // Start is called before the first frame update
    void Start()
    {
        //アタッチされているコンポーネントの取得
        createNewData = GetComponent<CreateNewData>();
        // Each component comes from this GameObject; GetComponent returns null when one is absent,
        // and the first call through that field then throws.
        processingUI = GetComponent<ProcessingUI>();
        optionControll = GetComponent<OptionControll>();
        rightClickMenu = GetComponent<RightClickMenu>();
        aboutApplicationControll = GetComponent<AboutApplicationControll>();
        lobbyControll = GetComponent<LobbyControll>();

        // Before any input is handled, the UI is made to show the stored options, the current
        // status and the saved layout.
        processingUI.ReflectAllOption();
        processingUI.ReflectAllStatus();
        processingUI.ReflectAllLayout();

        // No first click is pending at start, so the first left click opens a new window rather
        // than counting as a double click.
        clickedOnce = false;
        doubleClickInterval = 0.4f;

        // mouseWheelInterval is left at the float default of zero, so the first wheel step is
        // accepted at once.
        mouseWheelIntervalMax = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Advances the debounce timer before input is read, so a step taken later in this frame
        // starts being counted from the next frame. Once the value reaches 0.5 it is set back to
        // zero one frame later, which reopens the wheel branches below.
        if(mouseWheelInterval != 0) {
            if(mouseWheelInterval < mouseWheelIntervalMax) {
                mouseWheelInterval += Time.deltaTime;
            } else {
                mouseWheelInterval = 0;
            }
        }

        //左クリックを検知した場合
        if (Input.GetMouseButtonDown(0))
        {
            // A left click is ignored entirely while the option panel or the right-click menu is
            // open: it neither acts nor starts a double-click window.
            if (!createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetRightClickMenuOn())
            {
                //メソッドに連続で呼ばれた場合はダブルクリック作動
                if (clickedOnce)
                {
                    // Forward table over the order home, streamerTeamJoining, lobbyIDInputting,
                    // reservedViewersJoining, section01 to section03, gameStarted. A stage before
                    // the sections counts as on when its save-data flag is true, and
                    // lobbyIDInputting also during the first session; a section counts as on when
                    // its slider is not zero.
                    switch (createNewData.GetStatusData().GetNowStatus())
                    {
                        // A double click during layout editing changes nothing; Esc, Enter and
                        // Backspace handle that status.
                        case "layout":
                            break;
                        // From home the first enabled stage among streamer team joining, lobby ID
                        // input and reserved viewers joining is chosen; the first-session flag
                        // forces the lobby ID screen even when its option is off. With none of
                        // them on, the status becomes section01.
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
                        // During the first session the lobby ID screen is always next. Otherwise
                        // the lobby option, then reserved viewers joining, then the first section
                        // whose slider is not zero is picked, falling through to gameStarted when
                        // all three sliders are zero. For example sliders 0, 4, 0 lead to
                        // section02.
                        case "streamerTeamJoining":
                            if (createNewData.GetStatusData().GetFirstSession())
                            {
                                createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                            } else
                            {
                                if (createNewData.GetSaveData().GetLobbyIdInputOption())
                                {
                                    createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                                }
                                else if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                                {
                                    createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                                }
                                else if (createNewData.GetSaveData().GetSection01Slider() == 0)
                                {
                                    if (createNewData.GetSaveData().GetSection02Slider() == 0)
                                    {
                                        if (createNewData.GetSaveData().GetSection03Slider() == 0)
                                        {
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
                            }
                            break;
                        // The slider scan starts right after the reserved-viewers check, so
                        // sliders 0, 0, 0 go straight to gameStarted.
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
                        // Written as != tests instead of nested == tests, but picks the same
                        // target: the first nonzero slider among sections 1 to 3, else
                        // gameStarted. For sliders 0, 0, 2 the first two tests fail and section03
                        // is chosen.
                        case "reservedViewersJoining":
                            if (createNewData.GetSaveData().GetSection01Slider() != 0)
                            {
                                createNewData.GetStatusData().SetNowStatus("section01");
                            }
                            else if (createNewData.GetSaveData().GetSection02Slider() != 0)
                            {
                                createNewData.GetStatusData().SetNowStatus("section02");
                            }
                            else if (createNewData.GetSaveData().GetSection03Slider() != 0)
                            {
                                createNewData.GetStatusData().SetNowStatus("section03");
                            }
                            else
                            {
                                createNewData.GetStatusData().SetNowStatus("gameStarted");
                            }
                            break;
                        // From gameStarted the table wraps round to the start of a new pass, using
                        // the home chain without its first-session test.
                        case "gameStarted":
                            if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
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
                        // Statuses with no case here, which include section01 to section03, make a
                        // double click toggle the pause through LobbyControll instead of changing
                        // status.
                        default:
                            lobbyControll.PauseOpenClose();
                            break;
                    }
                    // Cleared after acting so that a third click starts a new pair. The coroutine
                    // still running from the first click is stopped, so that it can't close the
                    // next pair's window early.
                    StopCoroutine("DoubleClickCorou");
                    clickedOnce = false;
                }
                else
                {
                    // The coroutine is started by name because StopCoroutine with a string only
                    // stops coroutines started with the same string, which the double-click branch
                    // above relies on.
                    clickedOnce = true;
                    StartCoroutine("DoubleClickCorou");
                }
            }
        }
        //カーソルUP
        else if (Input.GetKeyDown(KeyCode.UpArrow) && !createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetRightClickMenuOn())
        {
            // The Up arrow uses the same forward table as a double click, including the pause
            // toggle in the default case, and like it counts only while the option panel and
            // right-click menu are closed.
            switch (createNewData.GetStatusData().GetNowStatus())
            {
                // One press acts at once, with no double-click window; the Up arrow is only read
                // when no left click happened in the same frame, because it sits in the same
                // else-if chain.
                case "layout":
                    break;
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
                    if (createNewData.GetStatusData().GetFirstSession())
                    {
                        createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                    }
                    else
                    {
                        if (createNewData.GetSaveData().GetLobbyIdInputOption())
                        {
                            createNewData.GetStatusData().SetNowStatus("lobbyIDInputting");
                        }
                        else if (createNewData.GetSaveData().GetReservedViewersJoiningTime())
                        {
                            createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                        }
                        else if (createNewData.GetSaveData().GetSection01Slider() == 0)
                        {
                            if (createNewData.GetSaveData().GetSection02Slider() == 0)
                            {
                                if (createNewData.GetSaveData().GetSection03Slider() == 0)
                                {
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
                    }
                    break;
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
                // Nested == tests here give the same result as the != chain in the double-click
                // table: sliders 5, 0, 0 go to section01, and 0, 0, 0 to gameStarted.
                case "reservedViewersJoining":
                    if (createNewData.GetSaveData().GetSection01Slider() == 0)
                    {
                        if (createNewData.GetSaveData().GetSection02Slider() == 0)
                        {
                            if (createNewData.GetSaveData().GetSection03Slider() == 0)
                            {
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
                case "gameStarted":
                    if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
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
                default:
                    lobbyControll.PauseOpenClose();
                    break;
            }
        }

        //右クリックを検知した場合
        else if (Input.GetMouseButtonDown(1))
        {
            //オプション画面表示時以外はRightClickMenuを開閉
            if (!createNewData.GetStatusData().GetOptionPanelOn())
            {
                // Only the option panel blocks this call; pause, layout editing and the current
                // status do not matter here.
                rightClickMenu.OpenCloseRightClickMenu();
            }
        }

        //ミドルクリックもしくは下矢印キーを検知した場合
        else if (Input.GetMouseButtonDown(2) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            // Middle click or Down arrow jumps straight to gameStarted, skipping every stage,
            // unless the option panel or pause is on or layout is being edited. The right-click
            // menu flag is not checked on this path.
            if (!createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetPauseOn() && createNewData.GetStatusData().GetNowStatus() != "layout")
            {
                // The gameStarted transition object is enabled before the status changes, as on
                // every move into gameStarted in the wheel-down table below.
                processingUI.EnableTransitionAnime01Object();

                createNewData.GetStatusData().SetNowStatus("gameStarted");  
            }
        }

        //上マウスホイールもしくは左矢印キーを検知した時
        else if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // The branch is also entered by the Left arrow, so the axis is read again to tell the
            // two apart. Key presses bypass the debounce; wheel input acts only while
            // mouseWheelInterval is zero, so a scroll that reports a positive axis over several
            // frames moves one step, not one per frame.
            bool wheelUp = Input.GetAxis("Mouse ScrollWheel") > 0;
            if(!wheelUp || mouseWheelInterval == 0) {
                if(wheelUp) {
                    // The timer is started before the blocking checks, so a wheel step that the
                    // option panel, pause or right-click menu swallows still locks the wheel for
                    // about half a second.
                    mouseWheelInterval += Time.deltaTime;
                }

                if (!createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetPauseOn() && !createNewData.GetStatusData().GetRightClickMenuOn())
                {
                    // Backward table: each listed stage moves to the nearest earlier stage that is
                    // on. Where nothing earlier is on, the first session leads to home and later
                    // sessions wrap round to gameStarted, so outside the first session the
                    // sequence loops in both directions.
                    switch (createNewData.GetStatusData().GetNowStatus())
                    {
                        case "layout":
                            break;
                        // At home, going back does nothing during the first session; otherwise it
                        // wraps to gameStarted.
                        case "home":
                            if (!createNewData.GetStatusData().GetFirstSession())
                            {
                                createNewData.GetStatusData().SetNowStatus("gameStarted");
                            }
                            break;
                        // The first session returns to home; later sessions wrap to gameStarted.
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
                            // Going back from the lobby ID screen prefers streamer team joining
                            // when its flag is set; otherwise the first session returns to home
                            // and later sessions wrap to gameStarted.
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
                        // The lobby ID screen comes back when its option is on or during the first
                        // session, as the forward tables force it in the first session; otherwise
                        // streamer team joining if its flag is set, else gameStarted.
                        case "reservedViewersJoining":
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
                        // Section01 has no earlier section, so the pre-section stages are checked
                        // from the latest back: reserved viewers joining, lobby ID input (option
                        // or first session), streamer team joining, then gameStarted. No
                        // transition object is enabled on this step.
                        case "section01":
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
                            // Leaving section02 backward enables the first transition object, then
                            // goes to section01 if its slider is not zero, otherwise through the
                            // same pre-section chain as section01.
                            processingUI.EnableTransitionAnime00Object();
                            //一つ前のセクションへ遷移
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
                            // From section03 the nearest earlier section with a nonzero slider is
                            // chosen, section02 before section01, before falling back to the
                            // pre-section chain.
                            processingUI.EnableTransitionAnime00Object();
                            if(createNewData.GetSaveData().GetSection02Slider() == 0)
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
                            // Going back from gameStarted picks the highest section whose slider
                            // is not zero: sliders 3, 0, 0 give section01, and 3, 2, 0 give
                            // section02. With all three zero the pre-section chain runs, and
                            // gameStarted itself is kept when no stage is on.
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
                        default:
                            break;
                    }
                }
            }
        }

        //下マウスホイールもしくは右矢印キーを検知した時
        else if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown(KeyCode.RightArrow))
        {
            // Same split as the wheel-up branch: the Right arrow is not debounced, while a
            // downward wheel step acts only when the timer is zero and starts it.
            bool wheelDown = Input.GetAxis("Mouse ScrollWheel") < 0;
            if (!wheelDown || mouseWheelInterval == 0)
            {
                if (wheelDown)
                {
                    mouseWheelInterval += Time.deltaTime;
                }

                // Same gate as going back: the option panel, pause and right-click menu each block
                // the step.
                if (!createNewData.GetStatusData().GetOptionPanelOn() && !createNewData.GetStatusData().GetPauseOn() && !createNewData.GetStatusData().GetRightClickMenuOn())
                {
                    // Forward table for the wheel and Right arrow. It differs from the
                    // double-click table: home also scans the sliders, sections step forward
                    // instead of toggling pause, the gameStarted transition object is enabled on
                    // every move into gameStarted, and unlisted statuses do nothing.
                    switch (createNewData.GetStatusData().GetNowStatus())
                    {
                        case "layout":
                            break;
                        // Example: no stage flags, not the first session, sliders 0, 0, 2 give
                        // section03; with all sliders zero the transition object is enabled and
                        // the status becomes gameStarted.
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
                        case "streamerTeamJoining":
                            // Same outcome as the streamerTeamJoining case of the double-click
                            // table, written as a flat chain instead of a nested else.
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
                            // Leaving section01 enables the first transition object; when sections
                            // 2 and 3 are both zero the second one is enabled too in the same
                            // frame, as the move lands on gameStarted.
                            processingUI.EnableTransitionAnime00Object();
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
                            break;
                        case "section02":
                            // From section02 only section03 remains ahead; with its slider zero
                            // the move lands on gameStarted and both transition objects are
                            // enabled.
                            processingUI.EnableTransitionAnime00Object();
                            //一つ次のセクションへ遷移
                            if (createNewData.GetSaveData().GetSection03Slider() == 0)
                            {
                                processingUI.EnableTransitionAnime01Object();

                                createNewData.GetStatusData().SetNowStatus("gameStarted");
                            }
                            else
                            {
                                createNewData.GetStatusData().SetNowStatus("section03");
                            }
                            break;
                        case "section03":
                            // Section03 is the last section, so the next stage is always
                            // gameStarted.
                            processingUI.EnableTransitionAnime01Object();

                            createNewData.GetStatusData().SetNowStatus("gameStarted");
                            break;
                        case "gameStarted":
                            // Clearing the first-session flag ends the first pass: from then on
                            // the lobby ID screen is no longer forced and going back no longer
                            // returns to home. This is the only place in this class that clears
                            // it; the next stage is then picked as in the home chain.
                            if (createNewData.GetStatusData().GetFirstSession())
                            {
                                createNewData.GetStatusData().SetFirstSession(false);
                            }
                            if (createNewData.GetSaveData().GetStreamerTeamJoiningTime())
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
                        // Layout has its own empty case; any status not listed ignores the step.
                        default:
                            break;
                    }
                }
            }
        }

        //Escキー（Escキーは一部ビルドしたアプリケーション上では動かない場合がある）を検知した場合
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            //About画面を閉じる
            if(createNewData.GetStatusData().GetAboutApplicationMenuOn())
            {
                // Esc closes one thing per press, in priority order: the About menu, then the
                // right-click menu, and only when neither is open does it reach the option panel.
                aboutApplicationControll.Close();
            }
            //右クリックメニューが開いたままの場合は右クリックメニューを閉じる
            else if (createNewData.GetStatusData().GetRightClickMenuOn())
            {
                rightClickMenu.CloseRightClickMenu();
            }
            else
            {
                //レイアウト編集中の場合
                if (createNewData.GetStatusData().GetNowStatus() == "layout")
                {
                    // Leaving layout editing with Esc first restores the status given by
                    // GetPrevStatus, then the option panel call runs as in any other status.
                    createNewData.GetStatusData().SetNowStatus(createNewData.GetStatusData().GetPrevStatus());
                }
                optionControll.OpenClose();
            }
         }

        //EnterKeyを検知した場合
        else if (Input.GetKeyDown(KeyCode.Return))
        {
            // Enter only matters during layout editing: it opens the option panel with Open, not a
            // toggle, and then restores the previous status. Outside layout editing Enter does
            // nothing.
            if (createNewData.GetStatusData().GetNowStatus() == "layout")
            {
                optionControll.Open();
                createNewData.GetStatusData().SetNowStatus(createNewData.GetStatusData().GetPrevStatus());
            }
        }

        //BackSpaceKeyを検知した場合
        else if (Input.GetKeyDown(KeyCode.Backspace))
        {
            if(createNewData.GetStatusData().GetNowStatus() == "layout")
            {
                // Backspace during layout editing resets the lobby ID mask position and size in
                // save data to fixed strings, then redraws the layout so the reset shows at once;
                // outside layout editing it does nothing.
                createNewData.GetSaveData().SetLobbyIDMaskPos("-482.0, 263.5, 0.0");
                createNewData.GetSaveData().SetLobbyIDMaskSize("130.0, 50.0");
                processingUI.ReflectAllLayout();
            }
        }

    }

    IEnumerator DoubleClickCorou()
    {
        // Closes the double-click window after doubleClickInterval seconds of scaled time unless
        // the double-click branch stops it first by name.
        yield return new WaitForSeconds(doubleClickInterval);
        clickedOnce = false;
    }

    /// <summary>
    /// アプリケーションを終了させる
    /// </summary>
    public void ApplicationQuit()
    {
        // Application.Quit is ignored when running in the Unity Editor; in a build it ends the app
        // and OnApplicationQuit below runs.
        Application.Quit();
    }

    /// <summary>
    /// Unityエディタ上での操作や、ビルドしたアプリケーション上での操作に関わらず、アプリケーションを終了する
    /// </summary>
    private void OnApplicationQuit()
    {
        // The layout is captured into save data first, so the string written below holds the
        // layout currently on screen, even when layout editing was not confirmed with Enter.
        layoutToSaveData();

        createNewData = GetComponent<CreateNewData>();
        // The whole save data is stored as the string from GetNormalData under the PlayerPrefs key
        // PlayerData.
        PlayerPrefs.SetString("PlayerData", createNewData.GetSaveData().GetNormalData());
    }

    /// <summary>
    /// レイアウト編集モード中であったとしても、現在のレイアウトをデータを反映させるメソッド
    /// </summary>
    private void layoutToSaveData()
    {
        //Viewers情報表示エリアのレイアウトのデータを反映させる
        processingUI.SetLobbyIdMaskPos();

        //Viewers情報表示エリアのサイズのデータを反映させる
        processingUI.SetLobbyIdMaskSize();

        // After ProcessingUI stores the mask position and size, the layout is redrawn, the same
        // call Backspace uses after resetting them.
        processingUI.ReflectAllLayout();
    }

    /// <summary>
    /// 引数に与えられた文字列をメッセージとしてMessageBoxを表示させるメソッド
    /// </summary>
    /// <param name="messageStr">表示したいメッセージ</param>
    public void MessageBoxOpen(string messageStr)
    {
        createNewData.GetStatusData().SetMessageBoxText(messageStr);
        createNewData.GetStatusData().SetMessageBoxOn(true);
        // Text and the on flag are both set before this single refresh, so the UI sees the new
        // message; MessageBoxCloseCorou then closes the box after one second.
        processingUI.ReflectMessageBoxObject();

        StartCoroutine("MessageBoxCloseCorou");
    }

    /// <summary>
    /// 1秒後に一定時間経過後にコルーチン内でMessageBoxを閉じるためのコルーチン
    /// </summary>
    /// <returns></returns>
    IEnumerator MessageBoxCloseCorou()
    {
        // One second of scaled time, as WaitForSeconds counts it; the box is then closed through
        // the same public method callers can use to close it early.
        yield return new WaitForSeconds(1);
        MessageBoxClose();
    }

    /// <summary>
    /// メッセージボックスを閉じるためのメソッド
    /// </summary>
    public void MessageBoxClose()
    {
        createNewData.GetStatusData().SetMessageBoxText("");
        createNewData.GetStatusData().SetMessageBoxOn(false);
        // Clearing the text and flag and refreshing the UI undoes MessageBoxOpen; calling it when
        // the box is already closed just reapplies the closed state.
        processingUI.ReflectMessageBoxObject();
    }
}
