using UnityEngine;

/// <summary>
/// The busy indicator shown while a request that asks for it is on its way.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    public static LoadingManager instance;
    /// <summary>
    /// While true, HideLoading leaves the indicator up.
    /// </summary>
    public static bool NoHide;

    public Obj_Loading obj_loading;

    static LoadingManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("LoadingManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<LoadingManager>();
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
        if (obj_loading == null)
        {
            Canvas[] searchAllCanvas = FindObjectsOfType<Canvas>();
            for (int i = 0; i < searchAllCanvas.Length; i++)
            {
                if (searchAllCanvas[i].tag.Equals("_UICanvas"))
                {
                    GameObject go = Instantiate(Resources.Load<GameObject>("Obj_Loading"));
                    go.transform.SetParent(searchAllCanvas[i].transform, false);
                    obj_loading = go.transform.GetComponent<Obj_Loading>();
                    obj_loading.initData();
                }
            }
        }
    }

    public void ShowLoading()
    {
        obj_loading.pop_loading.gameObject.SetActive(true);
        obj_loading.pop_loading.ShowLoading();
    }

    /// <summary>
    /// Safe to call when nothing is shown: every finished request calls it.
    /// </summary>
    public void HideLoading()
    {
        if (NoHide)
        {
            return;
        }
        obj_loading.pop_loading.HideLoading();
        obj_loading.pop_loading.gameObject.SetActive(false);
    }
}
