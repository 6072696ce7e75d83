/*
 * Builds the job list panel. Init first removes any existing job items. During the tutorial it may
 * show an introduction, and at main progress 10000 it has a 10 percent chance to show a package
 * popup chosen by the player's job index. It then fills a horizontal scroll strip with one item
 * for each job from the player's current job to the last. OnClick_Back closes the tutorial
 * introduction when that step is active, returns to the main menu and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Job : MonoBehaviour {
    public ScrollRect scrollRect_panel;

    public Transform add_Item;
    public GameObject pfb_Item;
    /// <summary>
    /// Percent chance of the package popup: Random.Range(0, 100) yields 0 to 99, so only values 0
    /// to 9 pass, 10 in 100.
    /// </summary>
    private const int ITEM_X = 10;
    private const int ITEM_WIDTH = 320;
    private Pfb_JobItem[] go_Item;

    void Awake()
    {
    }
    void Start()
    {
        Debug.Log("Panel_Jog Start!!!");
    }
    void Update()
    {
    }
    public void Init()
    {
        // Runs first so that InitJobData finds go_Item null and always rebuilds the items when
        // called from here.
        ClearBagItemData();
        if (Main.instance.panel_newMainMenu.isTutorial&&Main.instance.gameMainProgress==100)
        {
            Main.instance.ShowIntroduce(18, null);
        }


        if (Main.instance.gameMainProgress == 10000)
        {
            int tmpValue = Random.Range(0, 100);
            if (tmpValue < ITEM_X)
            {
                // Job indices 0-1 show package 4, 2-3 package 5, 4-5 package 6 and 6-8 package 7;
                // index 9 or more shows no popup.
                if (PlayerManager.Instance.playerData.playerJob.jobIndex < 2)
                {
                    PackageManager.instance.ShowPopPackage(4);
                }
                else if (PlayerManager.Instance.playerData.playerJob.jobIndex >= 2 && PlayerManager.Instance.playerData.playerJob.jobIndex < 4)
                {
                    PackageManager.instance.ShowPopPackage(5);
                }
                else if (PlayerManager.Instance.playerData.playerJob.jobIndex >= 4 && PlayerManager.Instance.playerData.playerJob.jobIndex < 6)
                {
                    PackageManager.instance.ShowPopPackage(6);
                }
                else if (PlayerManager.Instance.playerData.playerJob.jobIndex >= 6 && PlayerManager.Instance.playerData.playerJob.jobIndex < 9)
                {
                    PackageManager.instance.ShowPopPackage(7);
                }

            }

        }
        InitJobData(PlayerManager.Instance.playerData.playerJob);
    }

    private void ClearBagItemData()
    {
        for (int i = 0; i < add_Item.transform.childCount; i++)
        {
            GameObject _go = add_Item.transform.GetChild(i).gameObject;
            GameObject.Destroy(_go);
        }
        go_Item = null;
    }

    private void InitJobData(PlayerJobData _data)
    {
        // One item for each job from the current one onward: with 10 entries in JobData and
        // jobIndex 3 this gives 7 items, for JobData[3] to JobData[9].
        int _length = GameInfoManager.JobData.Length - _data.jobIndex;
        if (go_Item == null)
        {
            go_Item = new Pfb_JobItem[_length];
            RectTransform tmpRectTransform = add_Item.transform.GetComponent<RectTransform>();
            float height = tmpRectTransform.sizeDelta.y;
            // Widens the content so the strip can scroll, at 10 plus 330 per item; 7 items give a
            // width of 2320.
            tmpRectTransform.sizeDelta = new Vector2(10 + 330 * _length, height);
            for (int i = 0; i < go_Item.Length; i++)
            {
                GameObject _item = GameObject.Instantiate(pfb_Item);
                go_Item[i] = _item.GetComponent<Pfb_JobItem>();
                ToolFunc.AddChild(_item.transform, add_Item);
                _item.name = "Pfb_JobItem" + i;

                // Item i shows the job at jobIndex + i, which keeps the item count above in step
                // with the data.
                go_Item[i].InitData(GameInfoManager.JobData[_data.jobIndex + i]);
                // Passes i so that BagItemClick later receives this item's position in the strip.
                ToolFunc.setScrollRectItem(_item, scrollRect_panel, i, BagItemClick);
            }
        }
        else
        {//是要設置靜態對象
            ToolFunc.staticSR = scrollRect_panel;
        }
    }
    //===============================================================
    public void BagItemClick(int _index)
    {
        if (ToolFunc.canClick)
        {
           
        }
    }


    public void OnClick_Back()
    {
        // Mirrors the tutorial check in Init; at this step the introduction panel is closed
        // through its own click handler, which also runs any callback it holds.
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 100)
        {
            //這是引導結束
            Main.instance.panel_introduce.Event_PointerClick();
        }
        Main.instance.ShowPanelMainMenu();
        this.gameObject.SetActive(false);
    }
    public void PopBagToShop()
    {
    }

    public void Event_Open()
    {
    }
    public void Event_Close()
    {
        this.gameObject.SetActive(false);
    }
}
