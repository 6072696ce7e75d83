/*
 * Keeps one gift-pack panel for the whole game. The first use of the class creates a hidden object
 * that survives scene loads and carries the manager, and Awake points instance at whichever copy
 * woke last. InitData must run once a canvas tagged _UICanvas exists, because it builds the hidden
 * panel there. Only after that can ShowPopPackage switch the panel on and fill it for the pack
 * asked for.
 */
using UnityEngine;

/// <summary>
/// The gift-pack offer, one Panel_Pop_Package kept under the UI canvas.
/// </summary>
public class PackageManager : MonoBehaviour
{
    public static PackageManager instance;

    public Panel_Pop_Package panel_package;

    static PackageManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("PackageManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<PackageManager>();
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
        if (panel_package == null)
        {
            Canvas[] searchAllCanvas = FindObjectsOfType<Canvas>();
            for (int i = 0; i < searchAllCanvas.Length; i++)
            {
                // Every canvas with this tag gets its own copy of the panel, and the field keeps
                // the last one made.
                if (searchAllCanvas[i].tag.Equals("_UICanvas"))
                {
                    GameObject go = Instantiate(Resources.Load<GameObject>("Panel_Pop_Package"));
                    go.transform.SetParent(searchAllCanvas[i].transform, false);
                    panel_package = go.transform.GetComponent<Panel_Pop_Package>();
                    panel_package.gameObject.SetActive(false);
                }
            }
        }
    }

    public void ShowPopPackage(int packageIndex)
    {
        // The panel is activated before it is filled, so it is live while InitData sets it up.
        panel_package.gameObject.SetActive(true);
        panel_package.InitData(packageIndex);
    }
}
