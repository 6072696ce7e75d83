/*
 * Scene-persistent singleton that owns the coin and heart flight effects drawn on the UI canvas.
 * First access to the type creates a DontDestroyOnLoad host; InitData then builds the Panel_Effect
 * prefab under the canvas tagged "_UICanvas". ShowCoinMove and ShowHeartMove activate that panel
 * and forward the start, end and count to it, so InitData has to run first.
 */
using UnityEngine;
/// <summary>
/// 特效管理类
/// </summary>
public class EffectManager : MonoBehaviour {
    public static EffectManager instance;

    /// <summary>
    /// 特效显示
    /// </summary>
    public Panel_Effect panel_effect;

    static EffectManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("EffectManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<EffectManager>();
        }
    }

    /// <summary>
    /// Any EffectManager that wakes later, including one placed in a scene, replaces the static
    /// instance.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    ///  初始化
    /// </summary>
    public void InitData()
    {       
        if (panel_effect == null)
        {
            Canvas[] searchAllCanvas = FindObjectsOfType<Canvas>();
            // There is no break, so with several tagged canvases each gets its own panel and
            // panel_effect keeps the last; with none, panel_effect stays null.
            for (int i = 0; i < searchAllCanvas.Length; i++)
            {
                if (searchAllCanvas[i].tag.Equals("_UICanvas"))
                {
                    GameObject go = Instantiate(Resources.Load<GameObject>("Panel_Effect"));               
                    Transform search_UICanvasParent = searchAllCanvas[i].transform;
                    go.transform.SetParent(search_UICanvasParent, false);
                    panel_effect = go.transform.GetComponent<Panel_Effect>();                    
                    panel_effect.gameObject.SetActive(false);
                }
            }   
        }
    }

    /// <summary>
    /// 显示金币飞行
    /// </summary>
    public void ShowCoinMove(RectTransform _rtBegin,RectTransform _rtEnd ,int _num)
    {
        panel_effect.gameObject.SetActive(true);
        panel_effect.ShowCoinMove(_rtBegin, _rtEnd, _num);
    }
    public void ShowHeartMove(RectTransform _rtBegin, RectTransform _rtEnd, int _num)
    {
        panel_effect.gameObject.SetActive(true);
        panel_effect.ShowHeartMove(_rtBegin, _rtEnd, _num);
    }
}
