/*
 * Handles lobby-screen input by toggling the pause panel and checking the eight-character lobby ID
 * field. Each handler writes to the status data held by CreateNewData, then asks ProcessingUI to
 * redraw the affected UI. Both components are taken from this same GameObject in Start, so the
 * handlers need Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyControll : MonoBehaviour {
    private CreateNewData createNewData;

    private ProcessingUI processingUI;

    [SerializeField] private GameObject pauseObject;

    [SerializeField] private InputField inputLobbyIDInputField;    //表示部署
    [SerializeField] private Text inputLobbyIDChildText;       //入力文字色変更用

    // Start is called before the first frame update
    void Start() {
        createNewData = GetComponent<CreateNewData>();
        processingUI = GetComponent<ProcessingUI>();
    }

    public void PauseOpen() {
        createNewData.GetStatusData().SetPauseOn(true);
        processingUI.ReflectPauseObject();
    }

    public void PauseClose() {
        createNewData.GetStatusData().SetPauseOn(false);
        processingUI.ReflectPauseObject();
    }

    /// <summary>
    /// The pause panel's current active state picks the direction; before closing, every status and
    /// section view is redrawn.
    /// </summary>
    public void PauseOpenClose() {
        if (pauseObject.activeSelf) {
            processingUI.ReflectAllStatus();
            processingUI.ReflectAllSection();
            PauseClose();
        }
        else {
            PauseOpen();
        }
    }

    public void inputLobbyIDValueChanged(){
        string slobbyID = inputLobbyIDInputField.text;
        // Longer text is cut to its first eight characters, so "123456789" becomes "12345678";
        // reaching eight turns the text dark red.
        if(slobbyID.Length > 8){
            slobbyID = slobbyID.Substring(0, 8);
            inputLobbyIDInputField.text = slobbyID;
        }
        if (slobbyID.Length >= 8){
            inputLobbyIDChildText.color = new Color(0.7f, 0.0f, 0.0f, 1.0f);
        }else{
            inputLobbyIDChildText.color = new Color(0.07f, 0.15f, 0.25f, 1.0f);
        }
    }

    public void inputLobbyIDEndEdit(){          // 文字入力フィールドのEditが終わったら呼ばれる
        inputLobbyIDChildText.color = new Color(0.07f, 0.15f, 0.25f, 1.0f);
        string slobbyID = inputLobbyIDInputField.text;
        // Only exactly eight characters are taken; the text is parsed as an integer and stored as
        // the lobby ID.
        if(slobbyID.Length == 8){
            createNewData.GetStatusData().SetLobbyID( int.Parse(slobbyID) );
            processingUI.ReflectLobbyIDText();
            // During first entry the flow moves on to the reserved-viewers step or to section01;
            // otherwise only the input panel closes.
            if(createNewData.GetStatusData().GetNowStatus() == "lobbyIDInputting"){
                if(createNewData.GetSaveData().GetReservedViewersJoiningTime()){
                    createNewData.GetStatusData().SetNowStatus("reservedViewersJoining");
                }else{
                    createNewData.GetStatusData().SetNowStatus("section01");
                }
            }else{
                createNewData.GetStatusData().SetPanelInputLobbyIDOn(false);
                processingUI.ReflectPanelInputLobbyIDObject();
            }
            inputLobbyIDInputField.text = "";
        }
    }

    // InputField を使うと、maskは数字・半角英数・テキストから選ぶしかなければ、
    // コンポーネントを追加して、Mask設定を変えないと、８桁の半角英大文字小文字数字が入れれない
    public void inputLobbyIDContentTypeChanged(){       // OnEnable() で呼ばれる
        // Fetched again here because Unity calls OnEnable before Start, when processingUI may
        // still be unset.
        processingUI = GetComponent<ProcessingUI>();
        processingUI.SetLobbyIdInputMask();
        processingUI.ReflectLobbyIdInputMask();
        inputLobbyIDInputField.Select();
    }
}
