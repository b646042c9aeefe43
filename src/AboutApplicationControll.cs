/*
 * Opens and closes the about-application menu: each call sets the flag in the shared StatusData,
 * then has ProcessingUI reflect that menu. Both references are fetched in Start, so Open and Close
 * must not be called before Start.
 */
using UnityEngine;

public class AboutApplicationControll : MonoBehaviour
{
    CreateNewData createNewData;
    ProcessingUI processingUI;

    // Start is called before the first frame update
    void Start()
    {
        createNewData = GetComponent<CreateNewData>();
        processingUI = GetComponent<ProcessingUI>();
    }

    public void Open()
    {
        createNewData.GetStatusData().SetAboutApplicationMenuOn(true);
        processingUI.ReflectAboutApplicationMenuObject();
    }

    public void Close()
    {
        createNewData.GetStatusData().SetAboutApplicationMenuOn(false);
        processingUI.ReflectAboutApplicationMenuObject();
    }
}
