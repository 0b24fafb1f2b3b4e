// The example host: plays Unity's part for the scripts in src/ on the engine stand-in. It builds
// the screens, starts on the control screen and reads one command a line from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Screens.Register();
        Application.LoadLevel("ChangJing1");
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}
