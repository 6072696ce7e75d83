/*
 * Daily sign-in list. Init clears old entries, shows tutorial step 23 when progress is 115, and
 * builds one Pfb_Sign_Item per NewSignInfo entry. receiveIndex splits the days into received,
 * current and pending, and also sets how far the list starts scrolled. OnClick_Back hides the
 * panel. In the tutorial it then moves progress from 115 to 120; otherwise it returns to the main
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Sign : MonoBehaviour
{
    public GameObject pfb_sign_item;
    public ScrollRect sr_signList;
    public Transform tr_addSignList;
    Pfb_Sign_Item[] go_sign_item;

    /// <summary>
    /// Index of the current sign-in day. Set it before Init, because InitSignData reads it for both
    /// the scroll position and the button states.
    /// </summary>
    public int receiveIndex = 0;

    int ITEM_Y = 10;
    int ITEM_H = 220;
    /// <summary>
    /// One item per row, so the content height grows by one row for each day.
    /// </summary>
    int ITEM_COL_NUM = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        ClearAllItem();

        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 115)
        {
            Main.instance.ShowIntroduce(23, null);
        }

        InitSignData(GameInfoManager.SignData);
    }

    public void ClearAllItem()
    {
        for (int i = 0; i < tr_addSignList.transform.childCount; i++)
        {
            GameObject go = tr_addSignList.transform.GetChild(i).gameObject;
            // Destroy takes effect at the end of the frame, so childCount does not shrink during
            // this loop.
            GameObject.Destroy(go);
        }
        // Setting the array to null lets InitSignData build the list again.
        go_sign_item = null;
    }

    public void InitSignData(NewSignInfo[] _data)
    {
        int dataLength = _data.Length;
        if (go_sign_item == null)
        {
            go_sign_item = new Pfb_Sign_Item[dataLength];

            RectTransform rt = tr_addSignList.transform.GetComponent<RectTransform>();
            float oldX = rt.sizeDelta.x;
            int col = (dataLength % ITEM_COL_NUM == 0) ? (dataLength / ITEM_COL_NUM) : (dataLength / ITEM_COL_NUM + 1);
            // Height is 10 + 230 per row. For example, 7 days give 10 + 230 × 7 = 1620.
            float newY = ITEM_Y + (ITEM_H + ITEM_Y) * col;
            rt.sizeDelta = new Vector2(oldX, newY);

            //change position
            float oldX1 = rt.anchoredPosition.x;
            float newY1 = 0;
            // Scrolls so the current day is near the top, capped at 5 rows. A receiveIndex of 2
            // gives y = 460, and any value of 5 or more gives 1150.
            if (receiveIndex < 5)
            {
                newY1 = (ITEM_H + ITEM_Y) * receiveIndex;
            }
            else
            {
                newY1 = (ITEM_H + ITEM_Y) * 5;
            }
            rt.anchoredPosition = new Vector2(oldX1, newY1);

            for (int i = 0; i < go_sign_item.Length; i++)
            {
                GameObject pfb_go_sign_item = GameObject.Instantiate(pfb_sign_item);
                go_sign_item[i] = pfb_go_sign_item.GetComponent<Pfb_Sign_Item>();

                ToolFunc.AddChild(pfb_go_sign_item.transform, tr_addSignList.transform);

                pfb_go_sign_item.name = "Pfb_Sign_Item" + i;

                int st;
                // Earlier days get BUTTON_ST_0. The current day gets BUTTON_ST_1, or BUTTON_ST_0
                // once playerSign.isReceive is true. Later days get BUTTON_ST_2.
                if (i < receiveIndex)//显示已领
                {
                    st = Pfb_Sign_Item.BUTTON_ST_0;
                }
                else if (i == receiveIndex)
                {
                    if (PlayerManager.Instance.playerData.playerSign.isReceive)
                    {
                        st = Pfb_Sign_Item.BUTTON_ST_0;
                    }
                    else
                    {
                        st = Pfb_Sign_Item.BUTTON_ST_1;
                    }
                }
                else//显示待签
                {
                    st = Pfb_Sign_Item.BUTTON_ST_2;
                }
                go_sign_item[i].InitData(_data[i], st);
                // Registers the item with sr_signList under its index, with OnClick_MovieListItem
                // as its click handler.
                ToolFunc.setScrollRectItem(pfb_go_sign_item, sr_signList, i, OnClick_MovieListItem);
            }
        }
    }

    public void OnClick_MovieListItem(int i)
    {
        Debug.Log("OnClick_MovieListItem " + i);
    }

    public void OnClick_Get()
    {

    }

    public void OnClick_Back()
    {
        gameObject.SetActive(false);

        Main.instance.obj_topBar.Move_Out();

        // In the tutorial at progress 115, closing passes a click to the introduce panel and sets
        // progress to 120 instead of showing the main menu.
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 115)
        {
			Main.instance.panel_introduce.Event_PointerClick ();
			Main.instance.SetGameMainProgress (120);
        }
        else
        {
            Main.instance.ShowPanelMainMenu();
        }
    }
}
