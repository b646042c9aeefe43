// The start: builds the overlay's scene and runs one frame per line of standard input, printing
// the stage and what each frame changed, until quit or the end of input.
using System;
using System.Text;
using UnityEngine;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        Console.InputEncoding = new UTF8Encoding(false);
        Console.OutputEncoding = new UTF8Encoding(false);
        Scene scene = Scene.Build();
        Console.Write(scene.Changes());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() != "")
            {
                Console.Write(scene.Run(line));
            }
        }
        if (!Application.quitRequested)
        {
            Console.Write(scene.Run("quit"));
        }
    }
}
