// The game's start: plays Unity's part. It loads scene 0 (which loads the game, scene 1), then runs one
// command a line from standard input and prints the screen after each; at the end it saves PlayerPrefs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadSceneAsync(0);
Engine.Run(0.05f);
Commands.Show();
for (string line; (line = Console.ReadLine()) != null;) Commands.Run(line);
PlayerPrefs.Save();

public static class Commands
{
    // tap | wait SECONDS | click COMPONENT[#N] METHOD [ARG]: N counts the active instances from 1.
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "tap" && words.Length == 1) Engine.Tap();
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Engine.Run(seconds);
        else if (words[0] != "click" || words.Length < 3 || !Click(words[1].Split('#'), words[2], words.Skip(3).ToArray()))
        {
            Console.WriteLine("cannot read: " + line);
            return;
        }
        if (words[0] != "wait") Engine.Frame();
        Show();
    }

    // A UI button: calls the public method on that instance, as a Button's OnClick does.
    static bool Click(string[] component, string methodName, string[] argument)
    {
        var type = typeof(GameController).Assembly.GetTypes().FirstOrDefault(t => t.Name == component[0]);
        int n = 1;
        if (type == null || component.Length > 1 && !int.TryParse(component[1], out n)) return false;
        var target = UnityEngine.Object.FindObjectsOfType(type).ElementAtOrDefault(n - 1);
        var method = type.GetMethod(methodName);
        if (target == null || method == null || method.GetParameters().Length != argument.Length) return false;
        object[] arguments = null;
        if (argument.Length == 1)
        {
            if (!int.TryParse(argument[0], out var value)) return false;
            arguments = new object[] { value };
        }
        method.Invoke(target, arguments);
        return true;
    }

    public static void Show()
    {
        var fog = UnityEngine.Object.FindObjectOfType<Niebla>();
        Console.WriteLine($"screen {GameController.gameState}  energy {EnergySlider.currentEnergyPlayer:0}  fog {(fog ? fog.niebla.color.a : 0):0.00}");
        foreach (Text text in UnityEngine.Object.FindObjectsOfType(typeof(Text))) Console.WriteLine($"  {text.gameObject.name}: {text.text}");
    }
}
