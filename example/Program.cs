// The start: does the host's part of the Main scene on the engine stand-in in stubs/, then presses
// the menu's Start button. Room names come from the command line, two by default.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

class Program
{
    static void Main(string[] args)
    {
        SceneManager.LoadScene("Main");
        RoomManager roomManager = new GameObject("RoomManager").AddComponent<RoomManager>();
        roomManager.roomNames = args.Length > 0 ? args : new[] { "Room1", "Room2" };
        Host.Step(1 / 60f);
        PrintScenes("After the first frame");

        GameObject startButton = new GameObject("StartButton");
        Button button = startButton.AddComponent<Button>();
        button.onClick.AddListener(startButton.AddComponent<StartGame>().StartTheGame);
        button.onClick.Invoke();
        Host.Step(1 / 60f);
        PrintScenes("After Start");
    }

    static void PrintScenes(string when)
    {
        string[] loaded = Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray();
        Console.WriteLine(when + ": loaded " + string.Join(", ", loaded) + "; active " + SceneManager.GetActiveScene().name);
    }
}
