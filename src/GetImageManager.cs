using UnityEngine;

/// <summary>
/// Shows the activity pictures the server sent, one after another.
/// </summary>
public class GetImageManager : MonoBehaviour
{
    public static GetImageManager instance;

    private int showIndex;

    static GetImageManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("GetImageManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<GetImageManager>();
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Called when a picture closes: opens the next activity picture, or hides the pop-up after the
    /// last one.
    /// </summary>
    public void ShowGetImage()
    {
        Panel_Pop_GetImage panel = FindObjectOfType<Panel_Pop_GetImage>();
        ActivityRespData[] acts = GameInfoManager.instance.info_actData;
        if (acts != null && showIndex < acts.Length)
        {
            panel.InitGetImageData(acts[showIndex]);
            showIndex++;
            panel.Open();
        }
        else
        {
            panel.gameObject.SetActive(false);
        }
    }
}
