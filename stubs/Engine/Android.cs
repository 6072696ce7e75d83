// Stand-in for the app's Android side, AndroidJavaClass("com.raldabex.love.AndroidAPI"), which is
// not here. Progress, splash, player info and exit calls are logged; initTalkData answers
// "<appId>#<channel>"; the sign-in service (startLogin) calls <object>.setUserId back with the user id
// the host was given, and nothing when it was given none; billing (startPay) answers unpaid: it never
// calls the success method unless a test's own call sets Pays.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Dispose() { }
        public void CallStatic(string methodName, params object[] args) { AndroidSide.Call(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)AndroidSide.Call(methodName, args); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class AndroidSide
    {
        /// <summary>The id the sign-in service answers (the host's --user); null: no answer.</summary>
        public static string UserId;
        public static string AppId = "app";
        public static string Channel = "local";
        /// <summary>Billing answers unpaid; only a test's own call sets this.</summary>
        public static bool Pays;

        internal static object Call(string method, object[] args)
        {
            Debug.Log("AndroidAPI." + method + "(" + string.Join(", ", args) + ")");
            switch (method)
            {
                case "initTalkData":
                    return AppId + "#" + Channel;
                case "startLogin":
                    if (UserId != null) SendMessage((string)args[0], (string)args[1], UserId);
                    break;
                case "startPay":
                    if (Pays) SendMessage((string)args[0], (string)args[1], args[2]);
                    else Debug.Log("AndroidAPI.startPay: unpaid");
                    break;
            }
            return null;
        }

        /// <summary>What UnitySendMessage does: calls the method on the named object at the next frame.</summary>
        static void SendMessage(string objectName, string method, object arg)
        {
            Runtime.Post(() =>
            {
                var go = Runtime.Objects.FirstOrDefault(o => o.name == objectName);
                if (go == null) return;
                foreach (var mb in go.GetComponents<MonoBehaviour>())
                {
                    Runtime.Send(mb, method, arg);
                    Runtime.Send(mb, method);
                }
            });
        }
    }
}
