using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using LitJson;

/// <summary>
/// Starts the game as a player does: the host program, with its own game server stand-in and a
/// fresh data folder, running the commands of a script. Each start is its own process, so no
/// static state is shared between tests.
/// </summary>
public sealed class Play
{
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public string User = "player1";

    /// <summary>The script file for the commands, in the data folder.</summary>
    public string Script(params string[] commands)
    {
        Directory.CreateDirectory(DataFolder);
        string script = Path.Combine(DataFolder, "script.txt");
        File.WriteAllLines(script, commands);
        return script;
    }

    /// <summary>Runs the commands (one a line) and returns what the game printed.</summary>
    public string Run(params string[] commands)
    {
        string script = Script(commands);
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        foreach (var a in new[] { Path.Combine(AppContext.BaseDirectory, "Host.dll"), "--data", DataFolder, "--user", User, "--script", script })
            start.ArgumentList.Add(a);
        using (var process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>
    /// Runs the commands in this process, in a load context of its own, so that the engine's and the game's statics are
    /// this run's alone, and returns what the game printed. Before it runs, each command goes through see, with the
    /// scene's active objects of a game type at that moment, as a player looks at the screen before a tap.
    /// </summary>
    public string RunSeeing(Func<string, Func<string, dynamic[]>, string> see, params string[] commands)
    {
        var context = new OwnStatics();
        Assembly game = context.LoadFromAssemblyName(new AssemblyName("Game"));
        MethodInfo find = context.LoadFromAssemblyName(new AssemblyName("Engine")).GetType("UnityEngine.Object").GetMethod("FindObjectsOfType");
        Func<string, dynamic[]> scene = type => (object[])find.MakeGenericMethod(game.GetType(type)).Invoke(null, null);
        TextReader input = Console.In;
        TextWriter console = Console.Out;
        var output = new StringWriter();
        lock (InProcess)
        {
            Console.SetIn(new Commands(commands.Select(c => (Func<string>)(() => see(c, scene)))));
            Console.SetOut(output);
            try
            {
                context.LoadFromAssemblyName(new AssemblyName("Host")).GetType("Program").GetMethod("Main")
                    .Invoke(null, new object[] { new[] { "--data", DataFolder, "--user", User } });
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(console);
            }
        }
        return output.ToString();
    }

    /// <summary>Held by each start inside the test process, since the console is the whole process's.</summary>
    public static readonly object InProcess = new object();

    sealed class OwnStatics : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return File.Exists(file) ? LoadFromAssemblyPath(file) : null;
        }
    }

    sealed class Commands : TextReader
    {
        readonly IEnumerator<Func<string>> next;
        public Commands(IEnumerable<Func<string>> commands) { next = commands.GetEnumerator(); }
        public override string ReadLine() { return next.MoveNext() ? next.Current() : null; }
    }

    /// <summary>The character the game server stand-in stored for the player, or null.</summary>
    public JsonData Character
    {
        get
        {
            string file = Path.Combine(DataFolder, "server", "server.json");
            if (!File.Exists(file)) return null;
            var state = JsonMapper.ToObject(File.ReadAllText(file));
            return state["characters"].Count == 0 ? null : state["characters"][0];
        }
    }

    /// <summary>The player data the server holds, as the game saved it.</summary>
    public PlayerData Saved
    {
        get { return JsonMapper.ToObject<PlayerData>((string)Character["playerData"]); }
    }

    /// <summary>Changes the saved player data on the server, as an earlier session would have left it.</summary>
    public void EditSaved(Action<PlayerData> edit)
    {
        string file = Path.Combine(DataFolder, "server", "server.json");
        var state = JsonMapper.ToObject<GameServer.State>(File.ReadAllText(file));
        PlayerData data = JsonMapper.ToObject<PlayerData>(state.characters[0].playerData);
        edit(data);
        state.characters[0].playerData = JsonMapper.ToJson(data);
        File.WriteAllText(file, JsonMapper.ToJson(state));
    }

    /// <summary>The game's local PlayerPrefs file.</summary>
    public string PlayerPrefsFile { get { return Path.Combine(DataFolder, "PlayerPrefs.json"); } }

    public static readonly string[] Login = { "wait 4", "call Panel_Login.OnClick_QuickLogin", "wait 2" };

    /// <summary>A tutorial screen's tap, as many times as given.</summary>
    public static string[] Taps(int count)
    {
        var taps = new string[count];
        for (int i = 0; i < count; i++) taps[i] = "call Panel_Introduce.Event_PointerClick";
        return taps;
    }

    /// <summary>Log in as a new player and tap through to the first story (tutorial step 10).</summary>
    public static string[] ToFirstStory { get { return Concat(Login, Taps(3)); } }

    /// <summary>The whole tutorial, the branch of the second story answered with its second choice.</summary>
    public static string[] Tutorial
    {
        get
        {
            string[] story = { "click obj_btn3", "wait 5" };
            return Concat(ToFirstStory, story, Taps(2), story, new[] { "call Pfb_ChooseText.1.OnClick_Text", "wait 5" }, Taps(2),
                story, new[] { "wait 5" }, Taps(2), story, Taps(4), story, Taps(3), new[] { "wait 3" });
        }
    }

    public static string[] Concat(params string[][] parts) { return parts.SelectMany(p => p).ToArray(); }
}
