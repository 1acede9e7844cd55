using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Runs the game as the player does, each test from a fresh start: the static state of the scripts and the
// engine stand-in as it was when the process began, and a working directory of its own (PlayerPrefs.txt).
static class Game
{
    /// <summary>
    /// Holds every writable static field of the game and engine assemblies. It is captured once at
    /// the first start and written back before each later start.
    /// </summary>
    static Dictionary<FieldInfo, object> s_Initial;

    public static void Start(string scene, bool keepPrefs = false, int seed = 7)
    {
        if (s_Initial == null)
        {
            // Open generic types are skipped because their static fields cannot be read; const and
            // readonly fields cannot be written back.
            s_Initial = new[] { typeof(Zhujiao_kz).Assembly, typeof(GameObject).Assembly }
                .SelectMany(a => a.GetTypes()).Where(t => !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
            // This is set only once, so all tests share one temporary directory for
            // PlayerPrefs.txt.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("game").FullName);
        }
        foreach (KeyValuePair<FieldInfo, object> field in s_Initial) field.Key.SetValue(null, field.Value);
        if (!keepPrefs) File.Delete("PlayerPrefs.txt");
        // A fixed seed, 7 by default, makes random events repeat from run to run.
        UnityEngine.Random.InitState(seed);
        Program.Start(scene);
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    // What the game and the player print while the action runs.
    public static string Output(Action run)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { run(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
