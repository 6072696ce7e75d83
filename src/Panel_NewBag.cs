/*
 * Shows the player's bag as a single column sorted by each item's queue value and uses up one unit
 * of an item per click. Init clears the content, maps the bag entries to NewItemInfo, sorts them
 * and builds one row per item. BagItemClick lowers the count in the player's bag, rebuilds the
 * list when a count reaches zero, and sends the updated player info to the server, whose reply
 * OnUseItemComplete handles.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_NewBag : MonoBehaviour {
    /// <summary>
    /// Orders items by ascending queue; List.Sort is not stable, so items with equal queue values
    /// may appear in any order.
    /// </summary>
    public class MyComparer : IComparer<NewItemInfo>
    {
        public int Compare(NewItemInfo x, NewItemInfo y)
        {
            return x.queue.CompareTo(y.queue);
        }
    }




    /// <summary>
    /// Each row is 160 high, so 4 items make the content 640 high.
    /// </summary>
    const int ITEM_HIGHT = 160;

    public ScrollRect scrollRect;
    public Transform Content;

    public GameObject pfb_newBagItem;

    Pfb_NewBagItem[] go_bagItem;


    public Button btn_toShop;

    int useItemIndex;
    NewItemInfo useItemInfo;
    public void Init()
    {
        ToolFunc.RemoveAllChild(Content);
        // Nulling the array makes InitBagItemData build the rows again.
        go_bagItem = null;

        List<PlayerBagItemData> playerBag = PlayerManager.Instance.playerData.playerBag;
        List<NewItemInfo> targetList = ToolFunc.getNewItemListByPlayerBagItemDataList(playerBag);

        targetList.Sort(new MyComparer());

        InitBagItemData(targetList);

        
    }


    void InitBagItemData(List<NewItemInfo> _data)
    {
        int itemCount = _data.Count;

        if (go_bagItem == null)
        {
            go_bagItem = new Pfb_NewBagItem[itemCount];

            RectTransform goRect = Content.transform.GetComponent<RectTransform>();
            float x = goRect.sizeDelta.x;
            int rowNum = itemCount;
            float y = ITEM_HIGHT * rowNum;
            goRect.sizeDelta = new Vector2(x, y);

            for (int i = 0; i < itemCount; i++)
            {
                GameObject go = GameObject.Instantiate(pfb_newBagItem);
                go_bagItem[i] = go.GetComponent<Pfb_NewBagItem>();
                ToolFunc.AddChild(go.transform, Content);

                go.name = "Pfb_BagItem" + i;

                go_bagItem[i].InitItemInfo(_data[i]);
            }
        }
        else
        {
            ToolFunc.staticSR = scrollRect;
        }
    }

    /// <summary>
    /// _index is used as a position in playerBag itself, and nothing happens unless
    /// ToolFunc.canClick is true. An entry whose count is already 0 is neither changed nor sent.
    /// </summary>
    public void BagItemClick(int _index)
    {
        if (ToolFunc.canClick)
        {
            useItemIndex = _index;
            useItemInfo = ToolFunc.searchNewItem(PlayerManager.Instance.playerData.playerBag[useItemIndex].itemID);

            if (PlayerManager.Instance.playerData.playerBag[useItemIndex].itemNum > 0)
            {
                PlayerManager.Instance.playerData.playerBag[useItemIndex].itemNum--;

                if (PlayerManager.Instance.playerData.playerBag[useItemIndex].itemNum == 0)
                {
                    // Once its count reaches zero the entry leaves the bag, and Init rebuilds the
                    // rows.
                    PlayerManager.Instance.playerData.playerBag.Remove(PlayerManager.Instance.playerData.playerBag[useItemIndex]);

                    Init();
                }

                // The server is told about every use, whether or not the entry was removed.
                Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnUseItemComplete);
            }
        }
    }


    /// <summary>
    /// A header code of 0 means success; a response data of 0 then resets the date utilities from
    /// the header's time. Any other code shows the header's description as a warning.
    /// </summary>
    void OnUseItemComplete(Header header, string s)
    {
        Debug.Log("OnUseItemComplete!!!");
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
                DateTimeUtils.instance.initDefaultDateTime(header.time);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }


    public void OnClick_ToShop()
    {
        this.gameObject.SetActive(false);
        // Opens the shop on its items tab.
        Main.instance.ShowPanelShop(Panel_Shop.SHOP_TYPE_ITEMS);
    }



    public void OnClick_Back()
    {
        this.gameObject.SetActive(false);
        // Hides the top bar's in-panel state before the main menu is shown.
        Main.instance.obj_topBar.ShowInPanel(false);
        Main.instance.ShowPanelMainMenu();
    }
}
