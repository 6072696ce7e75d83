// The example host: starts the game server stand-in (unless --server is given), points the game's
// server addresses at it, loads the scene and runs the commands a player's taps make, from stdin or
// --script. Frames run only on call/click/drag (one frame) and wait.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        string server = null, data = "data", user = null, script = null;
        // Options are read in pairs. A lone last argument is ignored, and any unknown option
        // prints the usage line and exits with code 2.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--server": server = args[i + 1]; break;
                case "--data": data = args[i + 1]; break;
                case "--user": user = args[i + 1]; break;
                case "--script": script = args[i + 1]; break;
                default: Console.Error.WriteLine("usage: Host [--server URL] [--data DIR] [--user ID] [--script FILE]"); return 2;
            }
        }
        // Set before anything else, because PlayerPrefs and the local server's folder both sit
        // under this path.
        Application.persistentDataPath = Path.GetFullPath(data);
        Directory.CreateDirectory(Application.persistentDataPath);
        GameServer local = null;
        if (server == null)
        {
            // Runs only without --server. The local server keeps its state in data/server, serves
            // the files folder beside the program, and is disposed after the quit messages go out.
            local = new GameServer(Path.Combine(Application.persistentDataPath, "server"), Path.Combine(AppContext.BaseDirectory, "files"));
            server = local.Url;
        }
        Config.gameURL = server + GameServer.FacadePath;
        Config.loginURL = server + "/createAccount.do";
        Config.downLoadURL = server;
        AndroidSide.UserId = user;
        Debug.Log("Server " + server + ", data " + Application.persistentDataPath);

        Scene.Load();
        TextReader input = script == null ? Console.In : new StreamReader(script);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            if (line == "quit") break;
            // A failing command only prints its message after "!" and the loop goes on. The inner
            // exception is shown because a method invoked through reflection arrives wrapped.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("! " + (e.InnerException ?? e).Message); }
        }
        Runtime.SendAll("OnApplicationQuit");
        local?.Dispose();
        return 0;
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing argument, as in "click" alone, throws out of here and Main prints it. Set runs
        // no frame, so its change takes effect only from a later command that runs one.
        switch (words[0])
        {
            case "wait":
                Runtime.Run(float.Parse(words[1]));
                break;
            case "call":
                Call(words[1], words.Skip(2).ToArray());
                Runtime.Frame();
                break;
            case "click":
                if (!EventSystem.Click(Named(words[1]))) Console.WriteLine("! nothing to click on " + words[1]);
                Runtime.Frame();
                break;
            case "drag":
                EventSystem.Drag(Named(words[1]), Named(words[2]));
                Runtime.Frame();
                break;
            case "set":
                Set(words[1], string.Join(" ", words.Skip(2)));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("! commands: call Type[.N].Method args | click NAME | drag FROM TO | set Type.field VALUE | wait SECONDS | show | quit");
                break;
        }
    }

    /// <summary>The first active object of that name; "A/B" is the first B under A.</summary>
    static GameObject Named(string path)
    {
        string[] names = path.Split('/');
        // The first name must match an active object in Runtime.Objects. Each later name is
        // searched among all descendants of the last match at any depth, so "A/C" also finds a C
        // that sits under A/B.
        GameObject found = Runtime.Objects.FirstOrDefault(o => o.name == names[0] && o.activeInHierarchy);
        foreach (string name in names.Skip(1))
            found = found?.GetComponentsInChildren<Transform>().Select(t => t.gameObject).FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        return found ?? throw new ArgumentException("no active object " + path);
    }

    static Type GameType(string name)
    {
        // Only the assembly holding Main is searched, by full name, so a type inside a namespace
        // must be written with its namespace.
        return typeof(global::Main).Assembly.GetType(name) ?? throw new ArgumentException("no type " + name);
    }

    /// <summary>The scene's instance of a type: "Type" is the first active one, "Type.N" the N-th.</summary>
    static object Instance(Type type, int index)
    {
        // N counts over every active component of that type or a subtype, in Runtime.Objects order
        // and then component order.
        var all = Runtime.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).Where(type.IsInstanceOfType).ToList();
        if (index >= all.Count) throw new ArgumentException("no active " + type.Name + (index > 0 ? "." + index : ""));
        return all[index];
    }

    static object Convert(string value, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, value);
        // Enums parse by member name or number. Everything else uses the invariant culture, so
        // "0.5" reads the same on every machine, and a bad value throws.
        return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    static void Call(string target, string[] args)
    {
        string[] parts = target.Split('.');
        var type = GameType(parts[0]);
        // "Type.Method" uses instance 0 and "Type.N.Method" uses instance N. The first instance
        // method with that name and as many parameters as there are words is taken, and no match
        // throws. For example, "call Panel_A.1.Open 3" converts "3" to Open's parameter type and
        // calls it on the second active Panel_A.
        int index = parts.Length == 3 ? int.Parse(parts[1]) : 0;
        string name = parts[parts.Length - 1];
        var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length);
        var values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        method.Invoke(Instance(type, index), values);
    }

    static void Set(string target, string value)
    {
        // The target is split at the last dot, so the type part may include a namespace; the value
        // may hold spaces that Run joined back together. An unknown field name makes the next line
        // throw. Instance fields are set on the first matching component of any object, active or
        // not, whereas call only looks at active ones.
        int dot = target.LastIndexOf('.');
        var type = GameType(target.Substring(0, dot));
        var field = type.GetField(target.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        field.SetValue(field.IsStatic ? null : Runtime.Objects.SelectMany(o => o.GetComponents<Component>()).First(type.IsInstanceOfType), Convert(value, field.FieldType));
    }

    /// <summary>Prints the active panels and the texts shown in them.</summary>
    static void Show()
    {
        foreach (var go in Runtime.Objects.Where(o => o.activeInHierarchy))
        {
            // Only the first game component whose class name starts with Panel_ or Obj_ counts. A
            // nested panel's texts are printed under its parent's heading and again under its own.
            var panel = go.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().Assembly == typeof(global::Main).Assembly && (c.GetType().Name.StartsWith("Panel_") || c.GetType().Name.StartsWith("Obj_")));
            if (panel == null) continue;
            Console.WriteLine("[" + panel.GetType().Name + "]");
            foreach (var text in go.GetComponentsInChildren<Text>().Where(t => t.gameObject.activeInHierarchy && t.text != ""))
                Console.WriteLine("  " + text.name + ": " + text.text);
        }
    }
}
