/*
 * Resets the game to a new run before each test, then lets tests drive it by command lines and
 * read its screen and objects. The constructor deletes the preferences file and writes each
 * writable static field in the assemblies of UIManager, Engine and Commands back to its first
 * captured value. It then routes console output into per-test writers and calls Commands.Start.
 * Dispose fails the test if Engine.Errors is not empty. Parallel runs are disabled because all of
 * this state is static.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh, as a new run with empty preferences, and plays it through the start's commands.</summary>
public abstract class GameTest : IDisposable
{
    // Each static field as the first test found it: a new run starts from these.
    static Dictionary<FieldInfo, object> initial;
    readonly StringWriter printed = new StringWriter(), log = new StringWriter();

    protected GameTest()
    {
        File.Delete("PlayerPrefs.json");
        // Constants and readonly fields are left out because SetValue cannot write them back. Open
        // generic types are left out because their static fields cannot be read.
        var fields = new[] { typeof(UIManager), typeof(Engine), typeof(Commands) }.SelectMany(t => t.Assembly.GetTypes())
            .Where(t => !t.ContainsGenericParameters).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
        // Captured once, by the first test constructed, and reused by every later one.
        initial ??= fields.ToDictionary(f => f, f => f.GetValue(null));
        foreach (var (field, value) in initial)
            field.SetValue(null, value is Array array ? array.Clone() : value is IEnumerable && value is not string ? Activator.CreateInstance(value.GetType()) : value);
        Console.SetOut(printed);
        Console.SetError(log);
        Commands.Start();
    }

    /// <summary>Any script exception or message without a receiver fails the test.</summary>
    public void Dispose() => Assert.Empty(Engine.Errors);

    /// <summary>
    /// Stops at the first line whose Commands.Run result is not empty, and the assertion message
    /// shows that result.
    /// </summary>
    protected static void Tap(params string[] lines)
    {
        foreach (var line in lines) Assert.Equal("", Commands.Run(line));
    }

    protected string Printed => printed.ToString();
    protected string Log => log.ToString();
    protected static string Screen => Commands.Screen();
    protected static string Pages => Screen.Split('\n')[1];
    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// GameObject.Find also returns null for inactive objects, so false means the object is missing
    /// or hidden.
    /// </summary>
    protected static bool Active(string name) => GameObject.Find(name) != null;
    protected static int Coins => StoreManager.GET_COINS();
    protected static Transform Find(string name) => GameObject.Find(name).transform;
    protected static string[] Ids => GameConfigs2018.mee.inappIds_All;

    protected static void StartLevel(int level = 1)
    {
        if (Active("MenuPage")) Tap("MenuPage OnPlayClick");
        Tap($"SelectlevelPage OnLevelClick {level}", "UpgradePage OnGoClick", "wait 0.3");
    }
}
