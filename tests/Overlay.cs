using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene with PlayerPrefs and the data folder in a folder of the test's own.
/// </summary>
public class Overlay
{
    public readonly string folder = Path.Combine(Path.GetTempPath(), "overlay-tests-" + Guid.NewGuid().ToString("N"));
    public Scene scene;

    public Overlay(string savedPlayerData = null)
    {
        Directory.CreateDirectory(folder);
        PlayerPrefs.filePath = Path.Combine(folder, "PlayerPrefs.json");
        Application.dataPath = folder;
        if (savedPlayerData != null)
        {
            PlayerPrefs.SetString("PlayerData", savedPlayerData);
        }
        Start();
    }

    public void Start()
    {
        scene = Scene.Build();
        Run("wait 0");
    }

    public void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            scene.Run(line);
        }
    }

    public string Stage
    {
        get { return scene.Data.GetStatusData().GetNowStatus(); }
    }

    public SaveData Saved
    {
        get { return scene.Data.GetSaveData(); }
    }

    public bool Shown(string name)
    {
        return scene.Get<GameObject>(name).activeSelf;
    }

    public string Text(string name)
    {
        return scene.Get<TMPro.TextMeshProUGUI>(name)?.text ?? scene.Get<Text>(name).text;
    }

    /// <summary>
    /// Runs the line with Console's output caught, and returns that output.
    /// </summary>
    public string Logged(string line)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>
    /// Runs the line, pressing the default button of the Windows Forms dialog that it opens.
    /// </summary>
    public void RunAcceptingDialog(string line)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (sender, e) =>
        {
            if (System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                timer.Stop();
                System.Windows.Forms.Application.OpenForms[0].AcceptButton.PerformClick();
            }
        };
        timer.Start();
        Run(line);
        timer.Dispose();
    }
}
