/*
 * Fills a horizontally scrolling list with one task item for each entry in the player's task list,
 * and handles the panel's exits. Init always clears the previous item objects first, so
 * InitTaskData rebuilds the array and resizes the content container to fit the new count. When the
 * tutorial is active at main progress 30, opening the panel shows introduce step 3. Leaving it in
 * that state forwards a click to the introduce panel before returning to the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel_Task : MonoBehaviour
{
    /// <summary>
    /// Left padding and width of each item in the content strip; InitTaskData adds 10 units of
    /// spacing after each item.
    /// </summary>
    const int ITEM_X = 10;
    const int ITEM_WIDTH = 320;
    public ScrollRect scrollRect_panel;
    public Transform add_Item;
    public GameObject pfb_Item;

    private Pfb_TaskItem[] go_Item;

    public delegate void OnCloseEvnet();
    public OnCloseEvnet onClose;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("Panel_Task Start!!!");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        ClearList();
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 30)
        {
            Main.instance.ShowIntroduce(3);
        }
        InitTaskData(PlayerManager.Instance.playerData.playerTask);
    }

    private void ClearList()
    {
        // Destroy takes effect at the end of the frame, so childCount and the child indices stay
        // stable while this loop runs.
        for (int i = 0; i < add_Item.transform.childCount; i++)
        {
            GameObject go = add_Item.transform.GetChild(i).gameObject;
            Destroy(go);
        }
        // Nulling the array makes the next InitTaskData take the branch that instantiates fresh
        // items.
        go_Item = null;
    }

    private void InitTaskData(List<PlayerTaskData> _data)
    {
        int _itemNum = _data.Count;
        Debug.Log("_itemNum" + _itemNum);
        if (go_Item == null)
        {
            go_Item = new Pfb_TaskItem[_itemNum];

            RectTransform rect = add_Item.transform.GetComponent<RectTransform>();
            float y = rect.sizeDelta.y;
            // The content width grows with the task count: 3 tasks give 10 + (320 + 10) * 3 =
            // 1000, and the height is kept.
            rect.sizeDelta = new Vector2(ITEM_X + (ITEM_WIDTH + 10) * _itemNum, y);

            for (int i = 0; i < go_Item.Length; i++)
            {
                GameObject go = Instantiate(pfb_Item);
                go_Item[i] = go.GetComponent<Pfb_TaskItem>();
                ToolFunc.AddChild(go.transform, add_Item);
                go.name = "Pfb_TaskItem" + i;
                go_Item[i].UpdateItem(_data[i], i);
                ToolFunc.setScrollRectItem(go, scrollRect_panel, i, BagItemClick);
            }
        }
        else
        {
            ToolFunc.staticSR = scrollRect_panel;
        }
    }

    public void TabButton1()
    {

    }

    private void GetPlayerTaskDataByTab()
    {
        List<PlayerTaskData> _playerTaskData = PlayerManager.Instance.playerData.playerTask;
    }

    public void BagItemClick(int _index)
    {
        if (ToolFunc.canClick)
        {

        }
    }

    public void OnClick_Back()
    {
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 30)
        {
            Main.instance.panel_introduce.Event_PointerClick();
        }
        gameObject.SetActive(false);
        Main.instance.ShowPanelMainMenu();
    }

    public void GotoShop()
    {
        gameObject.SetActive(false);
        Main.instance.ShowPanelShop(Panel_Shop.SHOP_TYPE_ITEMS);
    }

    public void PopBagToShop()
    {

    }

    public void Event_Open()
    {
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 30)
        {
            Main.instance.ShowIntroduce(3);
        }
    }

    public void Event_Close()
    {
        gameObject.SetActive(false);
        Main.instance.ShowPanelMainMenu();
    }
}
