// Each test starts the program afresh, as a new launch would: the statics as they were at launch,
// no saved PlayerPrefs unless kept, then scene 0, which loads the game. The engine's state is static,
// so tests run one at a time. They drive the game with the example's own commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    static Dictionary<FieldInfo, object> atLaunch;
    StringWriter output;

    protected Play() => Launch();

    protected void Launch(bool keepSaves = false)
    {
        if (atLaunch == null)
        {
            atLaunch = new Dictionary<FieldInfo, object>();
            foreach (var type in typeof(GameController).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
            {
                if (type.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral && !field.IsInitOnly) atLaunch[field] = field.GetValue(null);
            }
        }
        foreach (var (field, value) in atLaunch)
            field.SetValue(null, value is IEnumerable && value is not string ? Activator.CreateInstance(value.GetType()) : value);
        if (!keepSaves) File.Delete(PlayerPrefs.path);
        Console.SetOut(output = new StringWriter());
        Scenes.Register();
        SceneManager.LoadSceneAsync(0);
        Engine.Run(0.05f);
    }

    // What the stand-ins printed since launch: sounds, URLs, ads, store and Play Games lines.
    protected string Said => output.ToString();

    protected static void Do(params string[] commands) => Array.ForEach(commands, Commands.Run);

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    // Starts a run on which obstacles come only along the floor (lane 0) or the ceiling (lane 1).
    protected static void StartRun(int lane)
    {
        Do("click GameController ChangeScene 1");
        Spawn.Instancie.spawnPoints = new[] { Spawn.Instancie.spawnPoints[lane] };
    }

    // A run that ends on the first obstacle, on the floor where the player stands.
    protected static void Crash()
    {
        StartRun(0);
        Do("wait 3");
        Assert.Equal(GameStates.GAMEOVER, GameController.gameState);
    }

    protected static void TakePickup(GameObject pickup)
    {
        pickup.transform.position = Player.Instancie.transform.position;
        Do("wait 0.1");
    }
}
