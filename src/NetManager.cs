using UnityEngine;

/// <summary>
/// Starts one HTTP POST per call; Messager polls the returned Net until it is done.
/// </summary>
public class NetManager : MonoBehaviour
{
    private static NetManager instance;

    static NetManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("NetManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<NetManager>();
        }
    }

    public static Net Post(string url, byte[] data)
    {
        Http http = new Http();
        instance.StartCoroutine(http.DoPost(url, data));
        return http;
    }
}
