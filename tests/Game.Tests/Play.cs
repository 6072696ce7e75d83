using System;
using System.Diagnostics;
using System.IO;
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

    /// <summary>Runs the commands (one a line) and returns what the game printed.</summary>
    public string Run(params string[] commands)
    {
        Directory.CreateDirectory(DataFolder);
        string script = Path.Combine(DataFolder, "script.txt");
        File.WriteAllLines(script, commands);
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

    public static readonly string[] Login = { "wait 4", "call Panel_Login.OnClick_QuickLogin", "wait 2" };
}
