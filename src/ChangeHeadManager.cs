/*
 * Keeps one scene-persistent host for the head-change popup: first use of the type builds a
 * DontDestroyOnLoad object carrying this component, and ShowChangeHead activates panel_changeHead
 * and hands it the head index and optional close callback.
 */
using UnityEngine;

public class ChangeHeadManager : MonoBehaviour {
    public static ChangeHeadManager instance;

    /// <summary>
    /// 换头
    /// </summary>
    public Panel_Pop_ChangeHead panel_changeHead;



    static ChangeHeadManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("ChangeHeadManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<ChangeHeadManager>();
        }
    }

	void  Awake ()
    {

        instance = this;
    }

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void InitData()
    {      
        if (panel_changeHead == null)
        {

        }
    }
    public void ShowChangeHead(int _headIndex,Panel_Pop_ChangeHead.OnClose _onClose =null)
    {
        // panel_changeHead must be assigned before this call, as it is used here without a null
        // check.
        panel_changeHead.gameObject.SetActive(true);
        panel_changeHead.InitChangeHeadData(_headIndex,_onClose);
    }
}
