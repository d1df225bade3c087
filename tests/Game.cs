using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The one game of this process (GameManager admits one instance), driven through the host's
// scenes and typed commands; what it prints is kept for the tests to read.
static class Game
{
    static readonly StringWriter output = new StringWriter();

    static Game()
    {
        ObscuredPrefs.Path = Path.Combine(Path.GetTempPath(), "claw-tests-" + Environment.ProcessId + ".json");
        File.Delete(ObscuredPrefs.Path);
        Console.SetOut(output);
        Program.Start();
    }

    public static GameManager Manager => GameManager.Instance;
    public static PlayerScript Player => Get<PlayerScript>("Player");
    public static string Screen => Program.Screen();

    // Runs typed commands and returns what the game printed meanwhile.
    public static string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Command(command);
        return output.ToString().Substring(start);
    }

    public static void Load(string scene, int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    // The play scene at a stage, past its countdown (and its shop, from stage 2).
    public static void Play(int stage, int seed = 1)
    {
        Manager.StageN = stage;
        Load("play", seed);
        if (stage > 1) Run("tap ShopPanel SetActive false");
        Run("wait 4.2");
    }

    public static GameObject Find(string name) => Engine.Find(name, true);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static GameObject[] Dolls => Engine.Objects().Where(o => o.activeInHierarchy && o.name.EndsWith("(Clone)") && o.GetComponent<Doll>() != null).ToArray();

    // Drops the claw until it brings back a doll.
    public static bool Catch(int drops = 12)
    {
        for (int i = 0; i < drops; i++)
        {
            int before = Player.Point;
            Run("tap Player StartMove", "wait 4");
            if (Player.Point > before) return true;
        }
        return false;
    }

    // Starts the game anew in its own process, in the folder, with the commands; what it printed.
    public static string Restart(string folder, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
        using var host = Process.Start(start);
        host.StandardInput.Write(string.Join("\n", commands.Append("quit")) + "\n");
        host.StandardInput.Close();
        string printed = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return printed;
    }
}
