// Stand-in for the game's server and its download host, which are not here: HTTP on 127.0.0.1.
// POST <facade> takes the {header, body} envelope and answers Register (1000), InitCharacter (2000),
// GenerateCharacter (2001) and ChangePlayerInfo (2003); any other command gets a non-zero code.
// Accounts and characters are kept in server.json in its data folder, so they survive a restart.
// GET /<folder>/<file> serves the blank placeholder files in files/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class GameServer : IDisposable
{
    public const string FacadePath = "/sample-love-game/facade";

    public class Character
    {
        public string token;
        public long id;
        public string nickname;
        public int level;
        public int money;
        public int face;
        public string playerData;
    }

    public class State
    {
        public Dictionary<string, string> tokens = new Dictionary<string, string>();
        public List<Character> characters = new List<Character>();
        public long nextId = 10000000001;
    }

    readonly HttpListener listener = new HttpListener();
    readonly string stateFile;
    readonly string filesFolder;
    readonly object gate = new object();
    public State state;
    public string Url { get; private set; }

    public GameServer(string dataFolder, string filesFolder, int port = 0)
    {
        Directory.CreateDirectory(dataFolder);
        stateFile = Path.Combine(dataFolder, "server.json");
        this.filesFolder = filesFolder;
        state = File.Exists(stateFile) ? JsonMapper.ToObject<State>(File.ReadAllText(stateFile)) : new State();
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Url = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); } catch (Exception) { return; }
            try { Handle(context); }
            catch (Exception e) { Console.WriteLine("GameServer: " + e); context.Response.StatusCode = 500; }
            context.Response.Close();
        }
    }

    void Handle(HttpListenerContext context)
    {
        var request = context.Request;
        string path = request.Url.AbsolutePath;
        byte[] answer;
        if (request.HttpMethod == "POST" && path == FacadePath)
        {
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            answer = Encoding.UTF8.GetBytes(Facade(body));
        }
        else
        {
            string file = Path.GetFullPath(Path.Combine(filesFolder, Uri.UnescapeDataString(path).TrimStart('/')));
            if (request.HttpMethod != "GET" || !file.StartsWith(Path.GetFullPath(filesFolder)) || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            answer = File.ReadAllBytes(file);
        }
        context.Response.ContentLength64 = answer.Length;
        context.Response.OutputStream.Write(answer, 0, answer.Length);
    }

    /// <summary>Answers one envelope; the header's code is 0 on success, else desc says why.</summary>
    public string Facade(string json)
    {
        JsonData message = JsonMapper.ToObject(json);
        JsonData header = message["header"];
        JsonData body = message["body"];
        int cmd = (int)header["cmd"];
        int code = 0;
        string desc = "";
        JsonData data = null;
        lock (gate)
        {
            switch (cmd)
            {
                case 1000:
                    string user = (string)body["username"];
                    if (string.IsNullOrEmpty(user)) { code = 1; desc = "user name is empty"; break; }
                    if (!state.tokens.ContainsKey(user)) state.tokens[user] = Guid.NewGuid().ToString("N");
                    data = state.tokens[user];
                    break;
                case 2000:
                    var known = state.characters.FirstOrDefault(c => c.token == (string)body["token"]);
                    if (known == null) { code = 2; desc = "no character"; break; }
                    data = ToData(known);
                    break;
                case 2001:
                    string token = (string)body["token"];
                    if (!state.tokens.ContainsValue(token)) { code = 3; desc = "unknown token"; break; }
                    state.characters.RemoveAll(c => c.token == token);
                    var created = new Character { token = token, id = state.nextId++, nickname = (string)body["nickname"], face = (int)body["face"], money = 100 };
                    state.characters.Add(created);
                    data = ToData(created);
                    break;
                case 2003:
                    long pid = Convert.ToInt64(body["pid"].ToString());
                    var saved = state.characters.FirstOrDefault(c => c.id == pid);
                    if (saved == null) { code = 4; desc = "unknown character"; break; }
                    saved.nickname = (string)body["nickname"];
                    saved.face = (int)body["face"];
                    saved.money = (int)body["money"];
                    saved.level = (int)body["level"];
                    saved.playerData = (string)body["data"];
                    data = 0;
                    break;
                default:
                    code = 9;
                    desc = "command " + cmd + " is not served here";
                    break;
            }
            if (code == 0 && cmd != 2000) File.WriteAllText(stateFile, JsonMapper.ToJson(state));
        }
        var reply = new JsonData();
        reply["header"] = new JsonData();
        reply["header"]["cmd"] = cmd;
        reply["header"]["uid"] = header["uid"];
        reply["header"]["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        reply["header"]["version"] = header["version"];
        reply["header"]["type"] = 0;
        reply["header"]["code"] = code;
        reply["header"]["desc"] = desc;
        reply["body"] = new JsonData();
        reply["body"]["data"] = data;
        return reply.ToJson();
    }

    static JsonData ToData(Character c)
    {
        var d = new JsonData();
        d["id"] = c.id;
        d["nickname"] = c.nickname;
        d["level"] = c.level;
        d["money"] = c.money;
        d["face"] = c.face;
        d["playerData"] = c.playerData;
        return d;
    }

    public void Dispose() { listener.Close(); }
}
