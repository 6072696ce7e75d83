/*
 * Shop screen with four tabs: items, special offers, packages and coins. Each tab is a ScrollRect
 * filled with prefabs built from GameInfoManager data. Init hides every tab panel, marks the
 * chosen tab's background, clears that tab's content and rebuilds it, then scrolls the content
 * back to the start. Each Init…Data method creates one prefab per entry, sizes the content holder
 * and registers each entry with ToolFunc.setScrollRectItem. When the tab's array already exists,
 * it only points ToolFunc.staticSR at the tab's ScrollRect. Update shows the privilege button only
 * while nolimit_Package is not 1.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Panel_Shop : MonoBehaviour {

    private const int ITEM_CUE_Y = 10;
    private const int ITEM_CUE_HIGHT = 101;

    /// <summary>
    /// Used to size the content holders of the items tab and the packages tab.
    /// </summary>
    private const int SHOP_ITEM_X = 20;
    private const int SHOP_ITEM_WIDTH = 160;

    private const int ITEM_TABLE_Y = 30;
    private const int ITEM_TABLE_HIGHT = 346;
    private const int ITEM_TABLE_COL_NUM = 4;

    /// <summary>
    /// These values are indices into scrollRect_panel and match the _index given to Init.
    /// </summary>
    public static int SHOP_TYPE_ITEMS = 0;
    public static int SHOP_TYPE_TEHUI = 1;
    public static int SHOP_TYPE_PACKAGE = 2;
    public static int SHOP_TYPE_COIN = 3;

    public string buttonname;
    public Button[] button_lable;
    public Button button_Privilege;
    public Image[] button_Bg;

    //0-item，1-tehui，2-package，3-coin
    public ScrollRect[] scrollRect_panel;

    GoodsItem[] goodsCue;
    GoodsItem[] goodsTable;
    GoodsItem[] goodsItem;

    GoodsItem_Cue[] simulation_Cue;
    GoodsItem_Table[] simulation_Table;
    GoodsItem_Item[] simulation_Item;

    public Transform add_shopItem;
    public GameObject pfb_shopItem;
    Pop_ShopItem[] go_shopItem;

    public Transform add_shopTehui;
    public GameObject pfb_shopTehui;
    Pfb_ShopTehui[] go_shopTehui;

    public Transform add_shopPackage;
    public GameObject pfb_shopPackage;
    Pfb_ShopPackage[] go_shopPackage;
    /// <summary>
    /// Holds only the type-2 entries of GiftPackageData. It is rebuilt each time the packages tab
    /// opens.
    /// </summary>
    List<NewGiftInfo> shopPlayerPackageData;

    public Transform add_shopCoin;
    public GameObject pfb_shopCoin;
    Pfb_ShopCoin[] go_shopCoin;

    bool isToPakcage = false;

    void Awake()
    {
        Debug.Log("Panel_Pop_Package Awake!!!");
        isToPakcage = false;
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("Panel_Shop Start!!!");
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the button hides as soon as nolimit_Package becomes 1.
        if (PlayerManager.Instance.playerData.nolimit_Package == 1)
        {
            button_Privilege.gameObject.SetActive(false);
        }
        else
        {
            button_Privilege.gameObject.SetActive(true);
        }
    }

    public void Init(int _index)
    {
        Main.instance.obj_topBar.showQuan(false);

        // Every tab panel is hidden first; only the chosen one is shown again below.
        CloseAllPanel();

        for (int j = 0; j < button_lable.Length; j++)
        {
            Text text_lable = button_lable[j].transform.FindChild("Text_Lable" + j).gameObject.GetComponent<Text>();
        }
        ShowButtonBg(_index);

        // During the tutorial at progress 125, opening the shop shows introduce step 28.
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 125)
        {
            Main.instance.ShowIntroduce(28, null);
        }

        switch (_index)
        {
            case 0://item
                // Old children are cleared and the array is set to null so that InitShopItemData
                // builds again. With a non-null array it would only set staticSR.
                ToolFunc.ClearTransform(add_shopItem);
                go_shopItem = null;
                List<NewItemInfo> temp = new List<NewItemInfo>();
                for (int i = 0; i < GameInfoManager.ItemData.Length; i++)
                {
                    // Items of type 1 are left out of the shop list.
                    if (GameInfoManager.ItemData[i].type != 1)
                    {
                        temp.Add(GameInfoManager.ItemData[i]);
                    }
                }

                InitShopItemData(temp.ToArray());

                scrollRect_panel[SHOP_TYPE_ITEMS].gameObject.SetActive(true);
                    RectTransform rt = add_shopItem.gameObject.GetComponent<RectTransform>();
                    float oldX = rt.anchoredPosition.x;
                    // Keeps x and sets y to 0, which puts the list back at its start. The other
                    // tabs do the same below.
                    rt.anchoredPosition = new Vector2(oldX, 0);
                break;
            case 1://tehui
                ToolFunc.ClearTransform(add_shopTehui);
                go_shopTehui = null;
                Debug.Log("GameInfoManager.GiftTehuiData.Count : " + GameInfoManager.GiftTehuiData.Count);
                // The special offers tab lists GiftTehuiData as it is, with no filtering.
                InitShopTehuiData(GameInfoManager.GiftTehuiData);
                scrollRect_panel[SHOP_TYPE_TEHUI].gameObject.SetActive(true);
                RectTransform rt2 = add_shopTehui.gameObject.GetComponent<RectTransform>();
                float oldX2 = rt2.anchoredPosition.x;
                rt2.anchoredPosition = new Vector2(oldX2, 0);
                break;
            case 2://package
                ToolFunc.ClearTransform(add_shopPackage);
                go_shopPackage = null;

                // Fills shopPlayerPackageData with the type-2 gifts. The tab itself is built from
                // the full GiftPackageData.
                InitPlayerPackageData();
                InitShopPakcageData(GameInfoManager.GiftPackageData);
                scrollRect_panel[SHOP_TYPE_PACKAGE].gameObject.SetActive(true);
                RectTransform rt3 = add_shopPackage.gameObject.GetComponent<RectTransform>();
                float oldX3 = rt3.anchoredPosition.x;
                rt3.anchoredPosition = new Vector2(oldX3, 0);
                break;
            case 3://coin
                ToolFunc.ClearTransform(add_shopCoin);
                go_shopCoin = null;
                InitShopCoinData(GameInfoManager.GiftCoinData);
                scrollRect_panel[SHOP_TYPE_COIN].gameObject.SetActive(true);
                RectTransform rt4 = add_shopCoin.gameObject.GetComponent<RectTransform>();
                float oldX4 = rt4.anchoredPosition.x;
                rt4.anchoredPosition = new Vector2(oldX4, 0);
                break;
        }
    }

    void InitPlayerPackageData()
    {
        shopPlayerPackageData = new List<NewGiftInfo>();
        for (int i = 0; i < GameInfoManager.GiftPackageData.Count; i++)
        {
            if (GameInfoManager.GiftPackageData[i].type == 2)
            {
                shopPlayerPackageData.Add(GameInfoManager.GiftPackageData[i]);
            }
        }
    }

    public void PopShopLableButtonClick(int _index)
    {
        SoundManager.instance.PlayNewAUD(1,false);
        Init(_index);
        ShowButtonBg(_index);
    }

    void ShowButtonBg(int _index)
    {
        // Turns off all four tab backgrounds, then turns on the chosen one. _index must be 0 to 3,
        // or the array access throws.
        button_Bg[0].gameObject.SetActive(false);
        button_Bg[1].gameObject.SetActive(false);
        button_Bg[2].gameObject.SetActive(false);
        button_Bg[3].gameObject.SetActive(false);
        button_Bg[_index].gameObject.SetActive(true);
    }

    void InitShopItemData(NewItemInfo[] _data)
    {
        int dataLength = _data.Length;
        if (go_shopItem == null)
        {
            // The array length sets how many entries exist until Init clears the tab.
            go_shopItem = new Pop_ShopItem[dataLength];

            RectTransform rt = add_shopItem.transform.GetComponent<RectTransform>();
            float oldX = rt.sizeDelta.x;
            // Height is 20 + 160 per item; for example, 5 items give 820. The width is kept.
            float newY = SHOP_ITEM_X + SHOP_ITEM_WIDTH * _data.Length;

            rt.sizeDelta = new Vector2(oldX, newY);

            for (int i = 0; i < go_shopItem.Length; i++)
            {
                GameObject pfb_go_shopItem = GameObject.Instantiate(pfb_shopItem);
                go_shopItem[i] = pfb_go_shopItem.GetComponent<Pop_ShopItem>();

                ToolFunc.AddChild(pfb_go_shopItem.transform, add_shopItem.transform);
                pfb_go_shopItem.name = "Pfb_ShopItem" + i;

                go_shopItem[i].UpdateItem(_data[i], i);

                // Registers the entry with the items ScrollRect under its index, with
                // ShopItemClick as its click handler.
                ToolFunc.setScrollRectItem(pfb_go_shopItem, scrollRect_panel[0], i, ShopItemClick);
            }
        }
        else
        {
            // Existing entries are reused; only the shared ToolFunc.staticSR is pointed at this
            // tab's ScrollRect.
            ToolFunc.staticSR = scrollRect_panel[0];
        }
    }

    public void ShopItemClick(int _index)
    {
        if (ToolFunc.canClick)
        {
        }
    }

    void InitShopTehuiData(List<NewGiftInfo> _data)
    {
        int dataLength = _data.Count;
        if (go_shopTehui == null)
        {
            go_shopTehui = new Pfb_ShopTehui[dataLength];

            RectTransform rt = add_shopTehui.transform.GetComponent<RectTransform>();
            float oldX = rt.sizeDelta.x;
            float oldY = rt.sizeDelta.y;

            rt.sizeDelta = new Vector2(oldX, oldY);

            for (int i = 0; i < go_shopTehui.Length; i++)
            {
                GameObject pfb_go_shopTehui = GameObject.Instantiate(pfb_shopTehui);
                go_shopTehui[i] = pfb_go_shopTehui.GetComponent<Pfb_ShopTehui>();

                ToolFunc.AddChild(pfb_go_shopTehui.transform, add_shopTehui.transform);
                pfb_go_shopTehui.name = "Pfb_ShopTehui" + i;

                // Each offer prefab sets up its own display from its gift entry.
                go_shopTehui[i].Init(_data[i]);

                ToolFunc.setScrollRectItem(pfb_go_shopTehui, scrollRect_panel[1], i, ShopTehuiClick);
            }
        }
        else
        {
            ToolFunc.staticSR = scrollRect_panel[1];
        }
    }

    public void ShopTehuiClick(int _index)
    {
        if (ToolFunc.canClick)
        {

        }
    }

    void InitShopPakcageData(List<NewGiftInfo> _data)
    {
        int dataLength = _data.Count;
        if (go_shopPackage == null)
        {
            go_shopPackage = new Pfb_ShopPackage[dataLength];

            RectTransform rt = add_shopPackage.transform.GetComponent<RectTransform>();
            float oldY = rt.sizeDelta.y;
            // Width is 20 + 180 per package; for example, 4 packages give 740. The height is kept.
            rt.sizeDelta = new Vector2(SHOP_ITEM_X + 180 * dataLength, oldY);

            for (int i = 0; i < go_shopPackage.Length; i++)
            {
                GameObject pfb_go_shopPackage = GameObject.Instantiate(pfb_shopPackage);
                go_shopPackage[i] = pfb_go_shopPackage.GetComponent<Pfb_ShopPackage>();

                ToolFunc.AddChild(pfb_go_shopPackage.transform, add_shopPackage.transform);
                pfb_go_shopPackage.name = "Pfb_ShopPackage" + i;

                go_shopPackage[i].Init(_data[i]);

                ToolFunc.setScrollRectItem(pfb_go_shopPackage, scrollRect_panel[2], i, ShopPackageClick);
            }
        }
        else
        {
            ToolFunc.staticSR = scrollRect_panel[2];
        }
    }

    public void ShopPackageClick(int _index)
    {
        if (ToolFunc.canClick)
        {

        }
    }

    void InitShopCoinData(List<NewGiftInfo> _data)
    {
        int dataLength = _data.Count;
        if (go_shopCoin == null)
        {
            go_shopCoin = new Pfb_ShopCoin[dataLength];

            RectTransform rt = add_shopCoin.transform.GetComponent<RectTransform>();
            float oldX = rt.sizeDelta.x;
            // Two coins per row, rounded up. For example, 5 coins give 3 rows, so the height is 5
            // + 255 × 3 = 770.
            int row = (dataLength % 2 == 0) ? (dataLength / 2) : (dataLength / 2 + 1);
            float sY = 5 + 255 * row;
            rt.sizeDelta = new Vector2(oldX, sY);

            for (int i = 0; i < go_shopCoin.Length; i++)
            {
                GameObject pfb_go_shopCoin = GameObject.Instantiate(pfb_shopCoin);
                go_shopCoin[i] = pfb_go_shopCoin.GetComponent<Pfb_ShopCoin>();

                ToolFunc.AddChild(pfb_go_shopCoin.transform, add_shopCoin.transform);
                pfb_go_shopCoin.name = "Pfb_ShopCoin" + i;

                go_shopCoin[i].Init(_data[i]);

                ToolFunc.setScrollRectItem(pfb_go_shopCoin, scrollRect_panel[3], i, ShopCoinClick);
            }
        }
        else
        {
            ToolFunc.staticSR = scrollRect_panel[3];
        }
    }

    public void ShopCoinClick(int _index)
    {
        if (ToolFunc.canClick)
        {

        }
    }

    public void CloseAllPanel()
    {
        // Loops over button_lable's length, so scrollRect_panel needs at least that many entries.
        for (int i = 0; i < button_lable.Length; i++)
        {
            scrollRect_panel[i].gameObject.SetActive(false);
        }
    }

    public void OnClick_Back()
    {
        // Hides the shop, turns off the top bar's in-panel state and shows the main menu.
        gameObject.SetActive(false);
        Main.instance.obj_topBar.ShowInPanel(false);
        Main.instance.ShowPanelMainMenu();
    }

    public void EveryDayGetClick()
    {
        // Opens the package popup for gift 23. In Panel_Pop_Package that id has its own sprite and
        // price image.
        PackageManager.instance.ShowPopPackage(23);
    }

    public void PopShopToPackage()
    {
        isToPakcage = true;
    }

    public void PopShopCloseEvent()
    {
        // Unlike OnClick_Back, this leaves the top bar as it is.
        gameObject.SetActive(false);
        Main.instance.ShowPanelMainMenu();
    }
}
