/*
 * Shows the saved calls as a scrolling list and replays the conversation of a chosen call as chat
 * bubbles. InitPhoneList builds one list item per entry of playerPhoneList from the static phone
 * table, sizes the content and passes InitPhoneRecords to each item. InitPhoneRecords walks the
 * call's saved path of child indices through the phone tree and adds one bubble per step. The top
 * bar's back action is switched between OnClick_RecordsBack and OnClick_ListBack to move between
 * the two views, and OnClick_Phone starts a new call only after ShowButtonCall has enabled it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_PhoneList : MonoBehaviour
{
    private const int PHONELIST_COL_NUM = 1;
    private const int PHONELIST_ITEM_Y = 40;
    private const int PHONELIST_ITEM_H = 55;

    private const int PHONERECORD_ITEM_Y = 5;
    private const int PHONERECORD_ITEM_H = 78;

    public GameObject obj_phoneList;
    public GameObject obj_phoneRecords;

    public GameObject pfb_phoneList_Item;
    public ScrollRect sr_phoneList;
    public Transform tr_addPhoneList;

    public Button btn_phone;
    public Image img_phoneOpen;
    public Image img_phoneClose;

    public GameObject pfb_phoneRecords_leftItem;
    public GameObject pfb_phoneRecords_rightItem;
    public ScrollRect sr_phoneRecords;
    public Transform tr_addPhoneRecords;

    public Text text_girlName;
    public Text text_playerName;

    private int phoneRecordsNum = 0;
    /// <summary>
    /// Starts false and only ShowButtonCall sets it; OnClick_Phone does nothing while it is false.
    /// </summary>
    private bool canCall = false;

    private HPTree<PhoneDataItem>[] phoneData;

    void Awake()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void CloseButtonCall()
    {
        canCall = false;
        img_phoneOpen.gameObject.SetActive(false);
        img_phoneClose.gameObject.SetActive(true);
    }

    public void ShowButtonCall()
    {
        canCall = true;
        img_phoneOpen.gameObject.SetActive(true);
        img_phoneClose.gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化电话列表
    /// </summary>
    public void InitPhoneList()
    {
        ClearAllPhoneList();

        obj_phoneList.SetActive(true);
        obj_phoneRecords.SetActive(false);

        Debug.Log("Panel_PhoneList " + Main.instance.panel_newMainMenu.isTutorial + " " + Main.instance.gameMainProgress);

        // At tutorial progress 65 the list opens with a call to Main.instance.ShowIntroduce with
        // 10.
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 65)
        {
            Main.instance.ShowIntroduce(10, null);
        }

        PhoneDataItem[] t_phoneData = new PhoneDataItem[PlayerManager.Instance.playerData.playerPhoneList.Count];
        for (int i = 0; i < t_phoneData.Length; i++)
        {
            t_phoneData[i] = new PhoneDataItem();
            // Each saved call is mapped to its table index through its stage name. The item takes
            // its fields from element 1 of each column of that table entry, and s_stage from
            // element 0 of the phoneData column.
            int t_index = ToolFunc.GetPhoneIndex(PlayerManager.Instance.playerData.playerPhoneList[i].phoneStage);
            t_phoneData[i].phoneIndex = InitDataManager._phoneData[t_index].phoneIndex[1];
            t_phoneData[i].roleIndex = InitDataManager._phoneData[t_index].roleIndex[1];
            t_phoneData[i].phoneData = InitDataManager._phoneData[t_index].phoneData[1];
            t_phoneData[i].phoneType = InitDataManager._phoneData[t_index].phoneType[1];
            t_phoneData[i].soundData = InitDataManager._phoneData[t_index].soundData[1];
            t_phoneData[i].addExp = InitDataManager._phoneData[t_index].addExp[1];
            t_phoneData[i].url = InitDataManager._phoneData[t_index].url[1];
            t_phoneData[i].soundName = InitDataManager._phoneData[t_index].soundName[1];
            t_phoneData[i].s_stage = InitDataManager._phoneData[t_index].phoneData[0];
        }

        for (int i = 0; i < t_phoneData.Length; i++)
        {
            GameObject t_item = Instantiate(pfb_phoneList_Item);
            ToolFunc.AddChild(t_item.transform, tr_addPhoneList);
            t_item.name = "Pfb_PhoneList_Item" + i;
            Pfb_PhoneList_Item script_Pfb_PhoneList_Item = t_item.GetComponent<Pfb_PhoneList_Item>();
            script_Pfb_PhoneList_Item.Init(i, t_phoneData[i]);
            // Passes InitPhoneRecords along with the item's position i; InitPhoneRecords treats
            // its argument as a playerPhoneList index, so this list must keep playerPhoneList's
            // order.
            ToolFunc.setScrollRectItem(t_item, sr_phoneList, i, InitPhoneRecords);
        }
        // 调整滑动列表的位置
        RectTransform t_rect = tr_addPhoneList.transform.GetComponent<RectTransform>();
        float t_pos_x = t_rect.sizeDelta.x;
        // Rows are the call count divided by the column count, rounded up; with one column, 3
        // calls give 3 rows and a height of (55 + 40) × 3 = 285.
        int t_tmp = t_phoneData.Length % PHONELIST_COL_NUM == 0 ? t_phoneData.Length / PHONELIST_COL_NUM : t_phoneData.Length / PHONELIST_COL_NUM + 1;
        float t_pos_y = (PHONELIST_ITEM_H + PHONELIST_ITEM_Y) * t_tmp;
        t_rect.sizeDelta = new Vector2(t_pos_x, t_pos_y);
    }

    /// <summary>
    /// 显示对话记录
    /// </summary>
    public void InitPhoneRecords(int _index)
    {
        obj_phoneList.SetActive(false);
        obj_phoneRecords.SetActive(true);
        ClearAllPhoneRecords();

        // 玩家和女孩的姓名
        text_girlName.text = StaticText.FRIEND_NAME[0];
        text_playerName.text = PlayerManager.Instance.SelfInfo.nickname;

        int t_index = ToolFunc.GetPhoneIndex(PlayerManager.Instance.playerData.playerPhoneList[_index].phoneStage);
        phoneData = ToolFunc.GetPhoneData(t_index);

        if (PlayerManager.Instance.playerData.playerPhoneList[_index] != null)
        {
            // The saved path holds one child index per step, starting among the children of the
            // first tree's root. For [0, 2, 0] the bubbles come from root.Nodes[0], then that
            // node's Nodes[2], then its Nodes[0].
            HPTree<PhoneDataItem> nextData = phoneData[0].Nodes[PlayerManager.Instance.playerData.playerPhoneList[_index].phoneData[0]];
            for (int i = 0; i < PlayerManager.Instance.playerData.playerPhoneList[_index].phoneData.Count; i++)
            {
                AddPhoneRecord(nextData);
                // The guard stops the walk after the last step, so a path of n indices makes
                // exactly n bubbles.
                if (i < PlayerManager.Instance.playerData.playerPhoneList[_index].phoneData.Count - 1)
                {
                    nextData = nextData.Nodes[PlayerManager.Instance.playerData.playerPhoneList[_index].phoneData[i + 1]];
                }
            }
        }

        Main.instance.obj_topBar.setBackEvent(OnClick_RecordsBack);
    }

    private void AddPhoneRecord(HPTree<PhoneDataItem> _data)
    {
        GameObject t_record;
        // roleIndex 0 uses the left bubble prefab; any other value uses the right one.
        if (_data.Data.roleIndex == 0)
        {
            t_record = Instantiate(pfb_phoneRecords_leftItem);
        }
        else
        {
            t_record = Instantiate(pfb_phoneRecords_rightItem);
        }
        ToolFunc.AddChild(t_record.transform, tr_addPhoneRecords);
        Pfb_PhoneRecords_Item script_phoneRecord = t_record.GetComponent<Pfb_PhoneRecords_Item>();
        script_phoneRecord.SetPhoneRecordsText(_data.Data);
        phoneRecordsNum++;
        // 调整滑动列表的位置
        RectTransform t_rect = tr_addPhoneRecords.gameObject.GetComponent<RectTransform>();
        float t_pos_x = t_rect.anchoredPosition.x;
        float t_pos_y = t_rect.anchoredPosition.y;
        float t_size_x = t_rect.sizeDelta.x;
        // The content grows by 83 units per bubble plus a 5-unit margin: 4 bubbles give 5 + 83 × 4
        // = 337, and at the 4th bubble the offset becomes 78 × (4 − 3) = 78.
        float t_size_y = PHONERECORD_ITEM_Y + (PHONERECORD_ITEM_H + PHONERECORD_ITEM_Y) * phoneRecordsNum;
        // From the fourth bubble on, the content shifts up one bubble height per bubble past the
        // third so the newest stays in view.
        if (phoneRecordsNum >= 4)
        {
            t_pos_y = PHONERECORD_ITEM_H * (phoneRecordsNum - 3);
        }
        t_rect.anchoredPosition = new Vector2(t_pos_x, t_pos_y);
        t_rect.sizeDelta = new Vector2(t_size_x, t_size_y);
    }

    private void ClearAllPhoneList()
    {
        for (int i = 0; i < tr_addPhoneList.transform.childCount; i++)
        {
            GameObject t_child = tr_addPhoneList.transform.GetChild(i).gameObject;
            Destroy(t_child);
        }
    }

    private void ClearAllPhoneRecords()
    {
        for (int i = 0; i < tr_addPhoneRecords.transform.childCount; i++)
        {
            GameObject t_child = tr_addPhoneRecords.transform.GetChild(i).gameObject;
            Destroy(t_child);
        }
        // Resetting the count here makes AddPhoneRecord measure height and offset from the first
        // bubble of the record being opened.
        phoneRecordsNum = 0;
    }

    public void OnClick_Phone()
    {
        if (canCall)
        {
            SoundManager.instance.PlayNewAUD(1, false);
            gameObject.SetActive(false);
            string t_newPhoneStage = string.Empty;
            int cur_index;
            // In the tutorial the call uses table index 0 and stage "Stage5"; otherwise the stage
            // is empty and the index comes from ToolFunc.GetPhoneIndex for that empty stage.
            if (Main.instance.panel_newMainMenu.isTutorial)
            {
                cur_index = 0;
                t_newPhoneStage = "Stage5";
            }
            else
            {
                t_newPhoneStage = string.Empty;
                cur_index = ToolFunc.GetPhoneIndex(t_newPhoneStage);
                Debug.Log("newPhoneStage " + t_newPhoneStage + " newPhoneIndex " + cur_index);
            }
            Main.instance.ShowPanelPhoneCalling(cur_index, t_newPhoneStage);
            // At tutorial progress 65 a simulated pointer click on the introduction panel is sent,
            // both here and when leaving the list.
            if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 65)
            {
                Main.instance.panel_introduce.Event_PointerClick();
            }
        }
    }

    public void OnClick_ListBack()
    {
        gameObject.SetActive(false);
        Main.instance.ShowPanelMainMenu();

        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 65)
        {
            Main.instance.panel_introduce.Event_PointerClick();
        }
    }

    public void OnClick_RecordsBack()
    {
        // Restores the top bar's back action to leaving the list, then rebuilds the list view.
        Main.instance.obj_topBar.setBackEvent(OnClick_ListBack);
        InitPhoneList();
    }

    public void OnClick_PhoneRecordsBack()
    {
        Main.instance.ShowPanelPhoneList();
    }
}
