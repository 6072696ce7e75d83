/*
 * Shows a slide-in task panel that lists one girl's tasks at a time and shows the player's stamina
 * (tili) as text and a fill bar. Init slides Image_Bg from StartPosition to EndPosition and builds
 * the list through a tab method. Each tab filters GameInfoManager.TaskData by girl id, clears the
 * content, resizes it and creates one pfb_Item per task. Hide and HideAndClose run the reverse
 * slide and deactivate the panel only when the tween ends, so isOpen stays true while the panel
 * slides out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DG.Tweening.Core;


public class Panel_NewTask : MonoBehaviour
{
    public delegate void OnCloseEvnet();
    public delegate void OnHideComplete();

    /// <summary>
    /// Left padding of the scrolling content: 10 units, added once to the 330 units each task item
    /// gets in InitAllTaskByTaskData.
    /// </summary>
    const int ITEM_X = 330 - 320;

    const int ITEM_WIDTH = 320;

    public bool isOpen = false;

    public GameObject Image_Bg;

    public Transform StartPosition;
    public Transform EndPosition;

    public ScrollRect scrollRect_panel;
    public Transform content;

    public Text Text_CurTiLi;
    public Text Text_CurTiLiBg;

    public Image Image_Tili;

    public GameObject[] image_bg;

    public Text text_Fly;

    public GameObject FX_Tili_Parent;
    public GameObject FX_Tili;

    /// <summary>
    /// 任务完成后界面的阻挡
    /// </summary>
    public Image image_Block;

    public GameObject pfb_Item;

    /// <summary>
    /// 关闭按鈕
    /// </summary>
    public OnCloseEvnet onClose;
    /// <summary>
    /// Hide stores this and calls it after the slide-out completes; HideAndClose leaves it
    /// untouched and never calls it.
    /// </summary>
    public OnHideComplete onHideComplete;

    /// <summary>
    /// 当前girlID
    /// </summary>
    private int curGirlId;

    public GameObject til_btn;

    public void Init()
    {
        isOpen = true;
        Main.instance.obj_topBar.showQuan(false);
        ClearList();
        InitTiLiUI();
        // The girl id is fixed to 1 here, so of the three checks below only the TabGirl1 branch
        // runs, and the panel opens on the second tab.
        curGirlId = 1;
        if (curGirlId == 0)
        {
            TabGirl0();
        }

        if (curGirlId == 1)
        {
            TabGirl1();
        }

        if (curGirlId == 2)
        {
            TabGirl2();
        }

        Image_Bg.transform.position = StartPosition.position;
        Tweener tweener = Image_Bg.transform.DOMove(EndPosition.transform.position, Config.GameInitTime);
        // SetUpdate(true) makes the DOTween tween run on unscaled time, so the slide still plays
        // while Time.timeScale is 0.
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.OutCubic);
        tweener.OnStepComplete(delegate ()
        {
        });
    }

    /// <summary>
    /// 设置体力值
    /// </summary>
    public void InitTiLiUI()
    {
        // Stamina is shown out of 100: a value of 45 puts "45" in both texts and sets the fill to
        // 0.45.
        Text_CurTiLi.text = PlayerManager.Instance.playerData.tili + "";
        Text_CurTiLiBg.text = PlayerManager.Instance.playerData.tili + "";
        Image_Tili.fillAmount = (PlayerManager.Instance.playerData.tili * 1f) / 100f;
    }

    public void UpdateTiliUIWithFx()
    {
        Text_CurTiLi.text = PlayerManager.Instance.playerData.tili + "";
        Text_CurTiLiBg.text = PlayerManager.Instance.playerData.tili + "";
        Image_Tili.fillAmount = (PlayerManager.Instance.playerData.tili * 1f) / 100f;

        SetFxPosition(Image_Tili);
    }

    void SetFxPosition(Image Image_Tili)
    {
        float fillAmount = Image_Tili.fillAmount;
        float size = Image_Tili.GetComponent<RectTransform>().sizeDelta.x;
        // Places the effect at the fill edge, measured from the bar's centre: a bar 400 wide at
        // fill 0.45 gives x = 400 × (0.45 − 0.5) = −20.
        Vector3 imagePosition = new Vector3(size * (fillAmount - 0.5f), 0, 0);
        Debug.Log(imagePosition.x);
        FX_Tili_Parent.transform.localPosition = imagePosition;
        FX_Tili.SetActive(true);
        FX_Tili.GetComponentInChildren<ParticleSystem>().Play();
        float particleLength = ToolFunc.ParticleSystemLength(FX_Tili.GetComponentInChildren<ParticleSystem>().transform);
        StartCoroutine(CloseFX(particleLength));

    }

    IEnumerator CloseFX(float time)
    {
        yield return new WaitForSeconds(time);
        FX_Tili.SetActive(false);
    }

    #region 事件函数
    public void Hide(OnHideComplete ohc = null)
    {
        onHideComplete = ohc;
        Debug.Log("隐藏游戏界面");
        Image_Bg.transform.position = EndPosition.position;
        Tweener tweener = Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime);
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.OutCubic);
        // With no loops set, OnStepComplete fires once, at the end of the slide; only then is the
        // panel deactivated, the main menu backgrounds hidden and the caller's callback run.
        tweener.OnStepComplete(delegate ()
        {
            gameObject.SetActive(false);
            isOpen = false;
            Main.instance.panel_newMainMenu.AllImageBgHide();
            if (onHideComplete != null)
            {
                onHideComplete();
            }
        });
    }
    /// <summary>
    /// Same slide-out as Hide, plus a click sound and hiding the top-bar task tip, but with no
    /// completion callback.
    /// </summary>
    public void HideAndClose()
    {
        SoundManager.instance.PlayNewAUD(1, false);
        Main.instance.obj_topBar.showTaskTips(false);
        Debug.Log("隐藏游戏界面");
        Image_Bg.transform.position = EndPosition.position;
        Tweener tweener = Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime);
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.OutCubic);
        tweener.OnStepComplete(delegate ()
        {
            gameObject.SetActive(false);
            isOpen = false;
            Main.instance.panel_newMainMenu.AllImageBgHide();
        });
    }
    #endregion
    /// <summary>
    /// 清空列表中的所有数据
    /// </summary>
    private void ClearList()
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount and the child
        // indices stay fixed through the loop and every child is reached.
        for (int i = 0; i < content.transform.childCount; i++)
        {
            GameObject child = content.transform.GetChild(i).gameObject;
            Destroy(child);
        }
    }

    /// <summary>
    /// 通过TaskData初始化任务列表
    /// </summary>
    /// <param name="newTaskInfo">任务数据</param>
    /// <param name="girlId">女孩id</param>
    private void InitAllTaskByTaskData(NewTaskInfo[] newTaskInfo, int girlId)
    {
        ClearList();
        RectTransform rectTransformOfContent = content.transform.GetComponent<RectTransform>();
        float contentY = rectTransformOfContent.sizeDelta.y;
        // Widens the content to fit the row while keeping its height: 3 tasks give 10 + 330 × 3 =
        // 1000 units.
        rectTransformOfContent.sizeDelta = new Vector2(ITEM_X + 330 * newTaskInfo.Length, contentY);
        for (int i = 0; i < newTaskInfo.Length; i++)
        {
            GameObject child = Instantiate(pfb_Item);
            ToolFunc.AddChild(child.transform, content);
            child.name = "Pfb_TaskItem" + i;
            NewTaskItem newTaskItem = child.GetComponent<NewTaskItem>();
            newTaskItem.Init(newTaskInfo[i], girlId);
        }
    }

    #region 按钮回调函数
    public void OnClick_Back()
    {
        gameObject.SetActive(false);
        Main.instance.ShowPanelMainMenu();
    }

    /// <summary>
    /// Each tab sets curGirlId, rebuilds the list from the filtered task data and shows only the
    /// matching entry of image_bg, which needs at least three entries.
    /// </summary>
    public void TabGirl0()
    {
        //安纳的标签
        curGirlId = 0;
        Main.instance.obj_topBar.showTaskTips(false);
        InitAllTaskByTaskData(GetNewTaskInfoByGirlID(curGirlId), curGirlId);
        image_bg[0].SetActive(true);
        image_bg[1].SetActive(false);
        image_bg[2].SetActive(false);
    }

    public void TabGirl1()
    {
        //菲特的标签
        curGirlId = 1;
        InitAllTaskByTaskData(GetNewTaskInfoByGirlID(curGirlId), curGirlId);
        image_bg[0].SetActive(false);
        image_bg[1].SetActive(true);
        image_bg[2].SetActive(false);
    }

    public void TabGirl2()
    {
        //薇尔莉特的标签
        Main.instance.obj_topBar.showTaskTips(false);
        curGirlId = 2;
        InitAllTaskByTaskData(GetNewTaskInfoByGirlID(curGirlId), curGirlId);
        image_bg[0].SetActive(false);
        image_bg[1].SetActive(false);
        image_bg[2].SetActive(true);
    }
    #endregion

    /// <summary>
    /// 通过女孩ID获取任务列表
    /// </summary>
    /// <param name="id">女孩的id</param>
    /// <returns></returns>
    public NewTaskInfo[] GetNewTaskInfoByGirlID(int id)
    {
        List<NewTaskInfo> newTaskInfo = new List<NewTaskInfo>();
        // Keeps the order of GameInfoManager.TaskData. A null or empty source, or no match, yields
        // an empty array, which InitAllTaskByTaskData turns into an empty content 10 units wide.
        NewTaskInfo[] AllnewTaskInfo = GameInfoManager.TaskData;
        if (AllnewTaskInfo != null && AllnewTaskInfo.Length > 0)
        {
            for (int i = 0; i < AllnewTaskInfo.Length; i++)
            {
                if (AllnewTaskInfo[i].girlID == id)
                {
                    newTaskInfo.Add(AllnewTaskInfo[i]);
                }
            }
        }
        return newTaskInfo.ToArray();
    }

    /// <summary>
    /// 显示界面的阻挡
    /// </summary>
    /// <param name="show"></param>
    public void ShowBlock(bool show)
    {
        image_Block.gameObject.SetActive(show);
    }

    public void showTips() {
        this.til_btn.SetActive(true);
        // Invoke finds hideTiLi by its name, so renaming that method stops the button from hiding;
        // the button stays up for 2 seconds.
        Invoke("hideTiLi",2f);
    }

    void hideTiLi()
    {
        this.til_btn.SetActive(false);
    }
}
