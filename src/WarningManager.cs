using UnityEngine;

/// <summary>
/// Short messages over the screen. Each message gets its own Panel_Pop_Warning, which destroys
/// itself when its closing animation ends.
/// </summary>
public class WarningManager : MonoBehaviour
{
    public const int WARNING_TYPE_0 = 0;
    public static WarningManager instance;

    private Transform uiCanvas;

    static WarningManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("WarningManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<WarningManager>();
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitData()
    {
        Canvas[] searchAllCanvas = FindObjectsOfType<Canvas>();
        for (int i = 0; i < searchAllCanvas.Length; i++)
        {
            if (searchAllCanvas[i].tag.Equals("_UICanvas"))
            {
                uiCanvas = searchAllCanvas[i].transform;
            }
        }
    }

    public void ShowWarning(int type, string text)
    {
        Debug.Log("Warning: " + text);
        GameObject go = Instantiate(Resources.Load<GameObject>("Panel_Pop_Warning"));
        go.transform.SetParent(uiCanvas, false);
        go.transform.GetComponent<Panel_Pop_Warning>().ShowWarning(type, text);
    }
}
