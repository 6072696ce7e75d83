/*
 * Keeps one yes/no dialog for the whole game, built the same way as the gift-pack manager. The
 * first use of the class creates a manager object that survives scene loads, and Awake re-points
 * instance. InitData must build the hidden panel under the _UICanvas canvas before either
 * ShowPopUp overload is used.
 */
using UnityEngine;

/// <summary>
/// The yes/no dialog, one Panel_PopUp kept under the UI canvas.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public static PopUpManager instance;

    public Panel_PopUp panel_popUp;

    static PopUpManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("PopUpManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<PopUpManager>();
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
        if (panel_popUp == null)
        {
            Canvas[] searchAllCanvas = FindObjectsOfType<Canvas>();
            for (int i = 0; i < searchAllCanvas.Length; i++)
            {
                // Each canvas with this tag gets a copy, and the last one made is the one kept.
                if (searchAllCanvas[i].tag.Equals("_UICanvas"))
                {
                    GameObject go = Instantiate(Resources.Load<GameObject>("Panel_PopUp"));
                    go.transform.SetParent(searchAllCanvas[i].transform, false);
                    panel_popUp = go.transform.GetComponent<Panel_PopUp>();
                    panel_popUp.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Both overloads hand straight to the panel without activating it here. The callbacks may be
    /// left null, and panel_popUp stays null until InitData has found a tagged canvas.
    /// </summary>
    public void ShowPopUp(string title, string tips, Panel_PopUp.OnYes onYes = null, Panel_PopUp.OnNo onNo = null)
    {
        panel_popUp.initPopUp(title, tips, onYes, onNo);
    }

    public void ShowPopUp(string tips, Panel_PopUp.OnYes onYes = null, Panel_PopUp.OnNo onNo = null)
    {
        panel_popUp.initPopUp(tips, onYes, onNo);
    }
}
