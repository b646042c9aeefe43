/*
 * Moves settings between the app and a .cfg file through Windows Forms dialogs. ImportSetting
 * reads the chosen file whole into a string, hands it to CreateNewData.SetSaveData and then has
 * ProcessingUI.ReflectAllOption update the controls. ExportSetting writes SaveData.GetNormalData
 * to the chosen file. ExportEmptySaveData writes nothing to disk; it logs the PlayerPrefs entry
 * "PlayerData" and both JSON forms of the current data.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System.Windows.Forms;
using Application = UnityEngine.Application;

public class SaveLoadFile : MonoBehaviour
{
    FileStream fileStream;
    BinaryFormatter bf;
    private CreateNewData createNewData;
    private ProcessingUI processingUI;

    private void Start()
    {
        createNewData = GetComponent<CreateNewData>();
        processingUI = GetComponent<ProcessingUI>();
    }

    //設定の入力
    public void ImportSetting()
    {
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.FileName = "mySettings.cfg";
        ofd.InitialDirectory = Application.dataPath;
        ofd.Filter = "cfg(*.cfg)|*.cfg|All files(*.*)|*.*";
        ofd.CheckFileExists = true;
        // ShowDialog blocks until the dialog closes; cancelling leaves the settings untouched.
        if (ofd.ShowDialog() == DialogResult.OK)
        {
            //OKボタンがクリックされたとき、
            System.IO.Stream strm = ofd.OpenFile();
            if (strm != null)
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(strm);
                string str = sr.ReadToEnd();
                sr.Close();
                strm.Close();

                // The data is loaded before ReflectAllOption runs, so the controls show the loaded
                // values.
                createNewData.SetSaveData(str);
                processingUI.ReflectAllOption();
            }
        }
    }

    //設定の出力
    public void ExportSetting()
    {
        SaveFileDialog sfd = new SaveFileDialog();
        sfd.FileName = "mySettings.cfg";
        sfd.InitialDirectory = Application.dataPath;
        sfd.Filter = "cfg(*.cfg)|*.cfg|All files(*.*)|*.*";
        sfd.RestoreDirectory = true;
        sfd.CheckPathExists = false;

        if (sfd.ShowDialog() == DialogResult.OK)
        {
            // SaveFileDialog.OpenFile creates the file or truncates an existing one.
            System.IO.Stream strm = sfd.OpenFile();
            if (strm != null)
            {
                System.IO.StreamWriter sw = new System.IO.StreamWriter(strm);
                sw.Write(createNewData.GetSaveData().GetNormalData());
                sw.Close();
                strm.Close();
            }
        }
    }

    public void ExportEmptySaveData()
    {
        // PlayerPrefs.GetString returns an empty string when the key is absent.
        Debug.Log("【PlayerPrefs】" + System.DateTime.Now.ToString("HH:mm ss.fff") + "\n" + PlayerPrefs.GetString("PlayerData"));
        Debug.Log("【saveData　GetNormalData】" + System.DateTime.Now.ToString("HH:mm ss.fff") + "\n" + createNewData.GetSaveData().GetNormalData());
        Debug.Log("【saveData　JsonUtility.ToJson】" + System.DateTime.Now.ToString("HH:mm ss.fff") + "\n" + JsonUtility.ToJson(createNewData.GetSaveData()));
    }
}
