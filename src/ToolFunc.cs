using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using System;
using UnityEngine.EventSystems;

/// <summary>
/// Every member is static, so the class is used without an instance; the two static fields below
/// are the only state it keeps, and everything else lives in InitDataManager, GameInfoManager and
/// PlayerManager.
/// </summary>
public class ToolFunc : MonoBehaviour
{
    /// <summary>
    /// Callback signature for setScrollRectItem; it receives the index that was bound to the item
    /// when the item was registered.
    /// </summary>
    public delegate void ScrollRectClick(int _index);
    /// <summary>
    /// ScrollRect that receives forwarded drag events; setScrollRectItem overwrites it on every
    /// call, so every registered item forwards its drags to the ScrollRect from the most recent
    /// registration.
    /// </summary>
    public static ScrollRect staticSR;
    /// <summary>
    /// Cleared by the BeginDrag and Drag handlers and set again on EndDrag and by
    /// setScrollRectItem; the click callback does not read it, so a click handler that wants to
    /// ignore drags has to check it itself.
    /// </summary>
    public static bool canClick;

    /// <summary>
    /// 给一个游戏物体设置其父类
    /// </summary>
    /// <param name="child"></param>
    /// <param name="parent"></param>
    public static void AddChild(Transform child, Transform parent)
    {
        // Delegates to the three-argument overload with unit scale, so the child ends up at the
        // parent's origin with no rotation and scale (1,1,1) in local space.
        AddChild(child, parent, new Vector3(1, 1, 1));
    }

    /// <summary>
    /// 给一个游戏物体设置其父类
    /// </summary>
    /// <param name="child"></param>
    /// <param name="parent"></param>
    public static void AddChild(Transform child, Transform parent, Vector3 scale)
    {
        // SetParent keeps the world position at this point, but the next three lines overwrite
        // local position, rotation and scale, so the final pose depends only on the parent and not
        // on where the child was before.
        child.SetParent(parent);
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = scale;
    }

    /// <summary>
    /// 去掉后缀
    /// </summary>
    /// <returns>The suffix.</returns>
    /// <param name="s">S.</param>
    public static string RemoveSuffix(string s)
    {
        // A null input skips the search and is returned as null.
        if (s != null)
        {
            // Cuts at the first dot, not the last: "icon.big.png" becomes "icon", ".png" becomes
            // an empty string, and a name without a dot comes back unchanged.
            int indexDot = s.IndexOf(".");
            if (indexDot >= 0)
            {
                return s.Remove(indexDot);
            }
        }
        return s;
    }

    /// <summary>
    /// Ids 1–5 and 8–12 yield the same five sprite names in the same order, so id 8 gives the same
    /// sprite as id 1; ids 6, 7 and anything outside 1–12 return an empty string.
    /// </summary>
    public static string RuleId2SpriteName(int id)
    {
        string ret = string.Empty;
        switch (id)
        {
            case 1:
                ret = "shanghai";
                break;
            case 2:
                ret = "tokyo";
                break;
            case 3:
                ret = "moscow";
                break;
            case 4:
                ret = "newyork";
                break;
            case 5:
                ret = "jakarta";
                break;
            case 8:
                ret = "shanghai";
                break;
            case 9:
                ret = "tokyo";
                break;
            case 10:
                ret = "moscow";
                break;
            case 11:
                ret = "newyork";
                break;
            case 12:
                ret = "jakarta";
                break;
            default:
                break;
        }
        return ret;
    }

    /// <summary>
    /// Only ids 8–12 have a cup name, cup1 to cup5 in order (id 10 gives cup3); every other id
    /// returns an empty string.
    /// </summary>
    public static string RuleId2CupName(int id)
    {
        string ret = string.Empty;
        switch (id)
        {
            case 8:
                ret = "cup1";
                break;
            case 9:
                ret = "cup2";
                break;
            case 10:
                ret = "cup3";
                break;
            case 11:
                ret = "cup4";
                break;
            case 12:
                ret = "cup5";
                break;
            default:
                break;
        }
        return ret;
    }

    /// <summary>
    /// True only when s is non-empty and made of ASCII letters, digits and underscores, since the
    /// pattern is anchored at both ends and needs at least one character: "a_1" passes, "a-1" and
    /// "" fail. A null s makes Regex.Match throw ArgumentNullException.
    /// </summary>
    public static bool ExpressionFilter(string s)
    {
        Regex myRegex = new Regex(@"^[a-zA-Z0-9_]+$");
        Match m = myRegex.Match(s);
        return m.Success;
    }

    /// <summary>
    /// Formats a count of seconds as minutes:seconds, with the seconds padded to two digits and the
    /// minutes unpadded: 125 gives "2:05" and 600 gives "10:00".
    /// </summary>
    public static string ConvertInt2Time(int seconds)
    {
        // seconds / 60 is already integer division, so FloorToInt receives a whole number; the
        // leftover seconds are then found by subtraction (125 − 2 × 60 = 5).
        int minute = Mathf.FloorToInt(seconds / 60);
        int second = seconds - minute * 60;
        string str;
        // Single-digit seconds get a leading zero, so 65 reads "1:05" rather than "1:5".
        if (second < 10)
        {
            str = "0" + second.ToString();
        }
        else
        {
            str = second.ToString();
        }
        return minute.ToString() + ":" + str;
    }

    /// <summary>
    /// 删除子对象
    /// </summary>
    /// <param name="_tf"></param>
    public static void RemoveAllChild(Transform _tf)
    {
        // Object.Destroy defers removal until the end of the frame, so childCount and the child
        // indices stay stable while this loop runs, and every child present at the start is
        // visited.
        for (int i = 0; i < _tf.transform.childCount; i++)
        {
            GameObject GO = _tf.transform.GetChild(i).gameObject;
            UnityEngine.Object.Destroy(GO);
        }
    }

    //为一个物体加上某事件，使该物体可使 ScrollRect 滑动，同时也可被点击
    public static void setScrollRectItem(GameObject go, ScrollRect _parentSR, int _index, ToolFunc.ScrollRectClick _fSRClick)
    {
        // Both statics are shared by every item registered through this method, so registering an
        // item under a different ScrollRect also redirects the drags of items registered earlier.
        staticSR = _parentSR;
        canClick = true;

        // An existing EventTrigger is reused and the new entries are appended to it, so calling
        // this twice on one object registers the click and drag entries twice and the click
        // callback fires twice.
        EventTrigger trigger = go.transform.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = go.transform.gameObject.AddComponent<EventTrigger>();
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback = new EventTrigger.TriggerEvent();
        // The lambda captures _index and _fSRClick, so each item reports its own index when
        // clicked; the BaseEventData argument is ignored.
        UnityEngine.Events.UnityAction<BaseEventData> callback = (BaseEventData) => { _fSRClick(_index); };
        entry.callback.AddListener(callback);
        trigger.triggers.Add(entry);


        // An EventTrigger that handles drag events keeps them from reaching the parent ScrollRect,
        // so the three entries below forward BeginDrag, Drag and EndDrag to staticSR by hand to
        // keep the list scrollable while the item stays clickable.
        EventTrigger.Entry entry1 = new EventTrigger.Entry();
        entry1.eventID = EventTriggerType.BeginDrag;
        UnityEngine.Events.UnityAction<BaseEventData> callback1 = new UnityEngine.Events.UnityAction<BaseEventData>(_BeginDrag);
        entry1.callback.AddListener(callback1);
        trigger.triggers.Add(entry1);

        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.Drag;
        UnityEngine.Events.UnityAction<BaseEventData> callback2 = new UnityEngine.Events.UnityAction<BaseEventData>(_Drag);
        entry2.callback.AddListener(callback2);
        trigger.triggers.Add(entry2);

        EventTrigger.Entry entry3 = new EventTrigger.Entry();
        entry3.eventID = EventTriggerType.EndDrag;
        UnityEngine.Events.UnityAction<BaseEventData> callback3 = new UnityEngine.Events.UnityAction<BaseEventData>(_EndDrag);
        entry3.callback.AddListener(callback3);
        trigger.triggers.Add(entry3);
    }
    /// <summary>
    /// Marks a drag in progress and hands the event to the ScrollRect; the as-cast yields null if
    /// the event is not pointer data.
    /// </summary>
    private static void _BeginDrag(BaseEventData ped)
    {
        canClick = false;
        staticSR.OnBeginDrag(ped as PointerEventData);
    }
    /// <summary>
    /// Clears canClick again on every drag step and forwards the pointer movement, so the
    /// ScrollRect scrolls along with the pointer.
    /// </summary>
    private static void _Drag(BaseEventData ped)
    {
        canClick = false;
        staticSR.OnDrag(ped as PointerEventData);
    }
    /// <summary>
    /// Restores canClick and lets the ScrollRect finish its drag.
    /// </summary>
    private static void _EndDrag(BaseEventData ped)
    {
        canClick = true;
        staticSR.OnEndDrag(ped as PointerEventData);
    }

    /// <summary>
    /// Loads a prefab from Resources/Sprite/&lt;name&gt; and returns the sprite of its
    /// SpriteRenderer without instantiating the prefab. Every name except the two excluded ones
    /// writes a log line. A missing prefab makes Resources.Load return null, and the chained
    /// GetComponent call then throws.
    /// </summary>
    public static Sprite loadSprite(string spriteName)
    {
        if (!spriteName.Equals("g_circle") && !spriteName.Equals("g_circle_red"))
        Debug.Log("=== loadSprite : " + spriteName + " ===");
        return Resources.Load<GameObject>("Sprite/" + spriteName).GetComponent<SpriteRenderer>().sprite;
    }

    /// <summary>
    /// Case-sensitive mapping from grade letter to rank: C 0, B 1, A 2, S 3. Any other string,
    /// including "c" or "", also yields 0, the same as C; a null argument throws on the first
    /// Equals call.
    /// </summary>
    public static int getGrade(string _grade)
    {
        int ret = 0;
        if (_grade.Equals("C"))
        {
            ret = 0;
        }
        else if (_grade.Equals("B"))
        {
            ret = 1;
        }
        else if (_grade.Equals("A"))
        {
            ret = 2;
        }
        else if (_grade.Equals("S"))
        {
            ret = 3;
        }
        return ret;
    }

    /// <summary>
    /// The thousands digit of the id selects the category, and the remainder becomes the icon
    /// suffix. Example: 3012 / 1000 = 3 and 3012 % 3000 = 12, which gives "get_item_icon12".
    /// </summary>
    public static string getItemIcon(int _itemID)
    {
        int num = 0;
        string ret = string.Empty;
        switch ((_itemID / 1000))
        {
            //球桌
            case 1:
                num = _itemID % 1000;
                ret = "get_table_icon" + num;
                break;
            //球杆
            case 2:
                // For ids 2000–2999, % 2000 gives the same result as subtracting 2000, so 2005
                // yields "get_cue_icon5".
                num = _itemID % 2000;
                ret = "get_cue_icon" + num;
                break;
            //物品
            case 3:
                num = _itemID % 3000;
                ret = "get_item_icon" + num;
                break;
            //表情
            case 4:
                num = _itemID % 4000;
                ret = "get_face_icon" + num;
                break;
            //角色
            case 5:
                // Category 5 has no icon; like ids below 1000 or from 8000 up, it returns an empty
                // string.
                break;
            //金钱
            case 6:
                // Money and diamonds ignore the remainder, so 6000 and 6123 map to the same icon.
                ret = "get_money_icon0";
                break;
            //钻石
            case 7:
                ret = "get_money_icon1";
                break;
        }
        return ret;
    }


    /// <summary>
    /// 用于获取道具名称
    /// </summary>
    /// <returns>The cue item.</returns>
    /// <param name="_itemID">Item I.</param>
    public static string getItemName(int _itemID)
    {
        // Uses the same category split as getItemIcon, but the catalogue lookups receive the full
        // id, for example 2005, because searchCue and the others compare it with the stored
        // Itemid. A lookup that finds nothing returns null, and reading .name from it then throws.
        int num = 0;
        string ret = string.Empty;
        switch ((_itemID / 1000))
        {
            //球桌
            case 1:
                num = _itemID % 1000;
                ret = searchTable(_itemID).name;
                break;
            //球杆
            case 2:
                num = _itemID % 2000;
                ret = searchCue(_itemID).name;
                break;
            //物品
            case 3:
                num = _itemID % 3000;
                ret = searchGoods(_itemID).name;
                break;
            //表情
            case 4:
                num = _itemID % 4000;
                ret = searchFace(_itemID).name;
                break;
            //角色
            case 5:
                break;
            //金钱
            case 6:
                // Category 6 uses MONEY_LABLE[1] and category 7 uses MONEY_LABLE[0], the reverse
                // of their order in this switch.
                ret = StaticText.MONEY_LABLE[1];
                break;
            //钻石
            case 7:
                ret = StaticText.MONEY_LABLE[0];
                break;
        }
        return ret;
    }

    /// <summary>
    /// 物品格式转换
    /// </summary>
    /// <param name="gold"></param>
    /// <param name="diamond"></param>
    /// <param name="_data"></param>
    /// <returns></returns>
    public static GetItemData[] getItemData(int gold, int diamond, string _data)
    {
        // Counts how many of gold and diamond are non-zero, so the array has room for them after
        // the parsed items.
        int tempnum = 0;
        if (gold != 0)
        {
            tempnum += 1;
        }
        if (diamond != 0)
        {
            tempnum += 1;
        }

        string[] tempItems = null;
        int tempItemsNum = 0;
        // _data holds "id:count" pairs separated by '|', and a null or empty string contributes no
        // items. Example: "3001:2|2005:1" with gold 100 and diamond 0 gives three entries: 3001×2,
        // 2005×1, then 6000×100.
        if (_data != null && !_data.Equals(string.Empty))
        {
            tempItems = _data.Split('|');
            tempItemsNum = tempItems.Length;
        }

        GetItemData[] items = new GetItemData[(tempnum + tempItemsNum)];            

        if (_data != null && !_data.Equals(string.Empty))
        {
            for (int i = 0; i < tempItemsNum; i++)
            {
                items[i] = new GetItemData();
                // Both parts of each pair must be integers: a pair without ':' leaves item[1] out
                // of range, and a non-numeric part makes int.Parse throw FormatException.
                string[] item = tempItems[i].Split(':');
                items[i].itemID = int.Parse(item[0]);
                items[i].itemNum = int.Parse(item[1]);
            }
        }

        // tempnum is reset and reused as the write offset past the parsed items; diamond (7000) is
        // written before gold (6000), so when both are present the diamond entry comes first.
        tempnum = 0;
        if (diamond != 0)
        {
            items[(tempItemsNum + tempnum)] = new GetItemData();
            items[(tempItemsNum + tempnum)].itemID = 7000;
            items[(tempItemsNum + tempnum)].itemNum = diamond;
            tempnum++;
        }
        if (gold != 0)
        {
            items[(tempItemsNum + tempnum)] = new GetItemData();
            items[(tempItemsNum + tempnum)].itemID = 6000;
            items[(tempItemsNum + tempnum)].itemNum = gold;
            tempnum++;
        }
        return items;
    }

    /// <summary>
    /// 时光 + 金币门 后面的图标
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="add"></param>
    public static void addMoneyIcon(int _type, GameObject add)
    {
        // Type 1 instantiates the jinbi prefab and type 2 the zuanshi prefab from
        // Resources/Prefabs/_Pop; any other type adds nothing. SetParent with false keeps the
        // prefab's local layout under add rather than its world position, and both anchors are
        // then pinned to the centre of the parent.
        switch (_type)
        {
            case 1:
                GameObject pop = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/_Pop/jinbi"));
                pop.transform.SetParent(add.transform, false);
                pop.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                pop.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                break;
            case 2:
                GameObject pop2 = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/_Pop/zuanshi"));
                pop2.transform.SetParent(add.transform, false);
                pop2.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                pop2.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                break;
        }
    }

    #region //search
    /// <summary>
    /// The lookups in this region scan arrays of GameInfoManager.instance.gameAllItemsData in order
    /// and return the first element whose id equals the argument, or null when none does; each call
    /// costs time proportional to the array length.
    /// </summary>
    public static AllItemCueData searchCue(int _cueItemID)
    {
        for (int i = 0; i < GameInfoManager.instance.gameAllItemsData.cues.Length; i++)
        {
            if (GameInfoManager.instance.gameAllItemsData.cues[i].Itemid == _cueItemID)
            {
                return GameInfoManager.instance.gameAllItemsData.cues[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Matches on the lower-case itemid field of the character array, while the other lookups here
    /// use Itemid.
    /// </summary>
    public static AllHeroData searchHero(int _heroID)
    {
        for (int i = 0; i < GameInfoManager.instance.gameAllItemsData.character.Length; i++)
        {
            if (GameInfoManager.instance.gameAllItemsData.character[i].itemid == _heroID)
            {
                return GameInfoManager.instance.gameAllItemsData.character[i];
            }
        }
        return null;
    }
    public static AllItemTableData searchTable(int _cueItemID)
    {
        for (int i = 0; i < GameInfoManager.instance.gameAllItemsData.tables.Length; i++)
        {
            if (GameInfoManager.instance.gameAllItemsData.tables[i].Itemid == _cueItemID)
            {
                return GameInfoManager.instance.gameAllItemsData.tables[i];
            }
        }
        return null;
    }
    public static AllItemGoodsData searchGoods(int _goodsItemID)
    {
        for (int i = 0; i < GameInfoManager.instance.gameAllItemsData.goods.Length; i++)
        {
            if (GameInfoManager.instance.gameAllItemsData.goods[i].Itemid == _goodsItemID)
            {
                return GameInfoManager.instance.gameAllItemsData.goods[i];
            }
        }
        return null;
    }

    public static AllItemFacesData searchFace(int _goodsItemID)
    {
        for (int i = 0; i < GameInfoManager.instance.gameAllItemsData.faces.Length; i++)
        {
            if (GameInfoManager.instance.gameAllItemsData.faces[i].Itemid == _goodsItemID)
            {
                return GameInfoManager.instance.gameAllItemsData.faces[i];
            }
        }
        return null;
    }    

    #endregion

    #region //NEWindex

    #region  //level
    /// <summary>
    /// Turns one girl's column-oriented level table (parallel arrays indexed by row) into row
    /// objects; girlId 0, 1 and 2 select _levelData0/1/2, and any other value returns null. A new
    /// array of new objects is built on every call, with videoIsPlayed and smsIsEnd reset to false,
    /// so progress flags set on other copies of the level rows do not appear in the result.
    /// </summary>
    public static NewLevelData[] InitLevelData(int girlId)
    {
        if (girlId == 0)
        {
            // The row count comes from the id column, so every other column must be at least as
            // long or indexing it throws.
            NewLevelData[] ret = new NewLevelData[InitDataManager._levelData0.id.Length];

            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] =new NewLevelData();
                ret[i].id = InitDataManager._levelData0.id[i];
                ret[i].girl = InitDataManager._levelData0.girl[i];
                ret[i].charm = InitDataManager._levelData0.charm[i];
                ret[i].knowledge = InitDataManager._levelData0.knowledge[i];
                ret[i].commerce = InitDataManager._levelData0.commerce[i];
                ret[i].video = InitDataManager._levelData0.video[i];
                ret[i].sms = InitDataManager._levelData0.sms[i];
                ret[i].album = InitDataManager._levelData0.album[i];
                ret[i].collection = InitDataManager._levelData0.collection[i];
                ret[i].voice = InitDataManager._levelData0.voice[i];
                ret[i].videoIsPlayed = false;
                ret[i].smsIsEnd = false;
            }
            return ret;
        }
        else if (girlId == 1)
        {
            NewLevelData[] ret = new NewLevelData[InitDataManager._levelData1.id.Length];

            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new NewLevelData();
                ret[i].id = InitDataManager._levelData1.id[i];
                ret[i].girl = InitDataManager._levelData1.girl[i];
                ret[i].charm = InitDataManager._levelData1.charm[i];
                ret[i].knowledge = InitDataManager._levelData1.knowledge[i];
                ret[i].commerce = InitDataManager._levelData1.commerce[i];
                ret[i].video = InitDataManager._levelData1.video[i];
                ret[i].sms = InitDataManager._levelData1.sms[i];
                ret[i].album = InitDataManager._levelData1.album[i];
                ret[i].collection = InitDataManager._levelData1.collection[i];
                ret[i].voice = InitDataManager._levelData1.voice[i];
                ret[i].videoIsPlayed = false;
                ret[i].smsIsEnd = false;
            }
            return ret;
        }
        else if (girlId == 2)
        {
            NewLevelData[] ret = new NewLevelData[InitDataManager._levelData2.id.Length];

            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new NewLevelData();
                ret[i].id = InitDataManager._levelData2.id[i];
                ret[i].girl = InitDataManager._levelData2.girl[i];
                ret[i].charm = InitDataManager._levelData2.charm[i];
                ret[i].knowledge = InitDataManager._levelData2.knowledge[i];
                ret[i].commerce = InitDataManager._levelData2.commerce[i];
                ret[i].video = InitDataManager._levelData2.video[i];
                ret[i].sms = InitDataManager._levelData2.sms[i];
                ret[i].album = InitDataManager._levelData2.album[i];
                ret[i].collection = InitDataManager._levelData2.collection[i];
                ret[i].voice = InitDataManager._levelData2.voice[i];
                ret[i].videoIsPlayed = false;
                ret[i].smsIsEnd = false;
            }
            return ret;
        }

        else
        {
            return null;
        }  
    }
    #endregion

    #region  //sign
    /// <summary>
    /// Builds sign-in rows; items and count are '|'-separated integer lists parsed into arrays of
    /// their own length. Example: items "3001|3002" with count "1|5" gives items [3001, 3002] and
    /// count [1, 5].
    /// </summary>
    public static NewSignInfo[] InitSignData()
    {
        NewSignInfo[] ret = new NewSignInfo[InitDataManager._signData.id.Length];

        string[] tempStr;
        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewSignInfo();
            ret[i].id = InitDataManager._signData.id[i];
            ret[i].day = InitDataManager._signData.day[i];
            ret[i].gold = InitDataManager._signData.gold[i];

            // Split never returns an empty array, so an empty cell yields [""] and int.Parse
            // throws; the two lists are parsed independently, and nothing here checks that their
            // lengths match.
            tempStr = InitDataManager._signData.items[i].Split('|');
            ret[i].items = new int[tempStr.Length];
            for (int j = 0; j < ret[i].items.Length; j++) {
                ret[i].items[j] = int.Parse(tempStr[j]);
            }
            tempStr = InitDataManager._signData.count[i].Split('|');
            ret[i].count = new int[tempStr.Length];
            for (int j = 0; j < ret[i].count.Length; j++)
            {
                ret[i].count[j] = int.Parse(tempStr[j]);
            }

        }
        return ret;
    }    
    #endregion

    #region //gift
    /// <summary>
    /// Builds gift rows: itemID and itemNum are '|'-separated lists parsed into parallel arrays,
    /// and the remaining columns are copied unchanged. The Buy*Complete methods below walk itemID
    /// and read itemNum at the same index, skipping ids of -1.
    /// </summary>
    public static NewGiftInfo[] InitGiftData()
    {
        NewGiftInfo[] ret = new NewGiftInfo[InitDataManager._giftData.id.Length];
        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewGiftInfo();
            ret[i].id = InitDataManager._giftData.id[i];
            ret[i].name = InitDataManager._giftData.name[i];
            ret[i].type = InitDataManager._giftData.type[i];
            ret[i].info = InitDataManager._giftData.info[i];

            string[] tempItem = InitDataManager._giftData.itemID[i].Split('|');
            ret[i].itemID = new int[tempItem.Length];
            for (int j = 0; j < ret[i].itemID.Length; j++)
            {
                ret[i].itemID[j] = int.Parse(tempItem[j]);
            }

            string[] tempNum = InitDataManager._giftData.itemNum[i].Split('|');
            ret[i].itemNum = new int[tempNum.Length];
            for (int j = 0; j < ret[i].itemNum.Length; j++)
            {
                ret[i].itemNum[j] = int.Parse(tempNum[j]);
            }

            ret[i].addCoin = InitDataManager._giftData.addCoin[i];
            ret[i].addDiamond = InitDataManager._giftData.addDiamond[i];
            ret[i].priceType = InitDataManager._giftData.priceType[i];
            ret[i].oldPrice = InitDataManager._giftData.oldPrice[i];
            ret[i].newPrice = InitDataManager._giftData.newPrice[i];
            ret[i].limit = InitDataManager._giftData.limit[i];
            ret[i].icon = InitDataManager._giftData.icon[i];
            ret[i].charm = InitDataManager._giftData.charm[i];
            ret[i].knowledge = InitDataManager._giftData.knowledge[i];
            ret[i].commerce = InitDataManager._giftData.commerce[i];
        }

        return ret;
    }    
    #endregion

    #region //sms
    /// <summary>
    /// Builds one sms conversation as a graph of HPTree nodes for girlId 0–2 and returns null for
    /// any other id; _stage indexes the girl's list of stage tables, and GetSmsIndex can find that
    /// position by stage name. The work runs in three passes: create a node per row, parse each
    /// row's smsMap, then link the children. Linking needs its own pass because a map can refer to
    /// rows that come later in the table.
    /// </summary>
    public static HPTree<SmsDataItem>[] GetSmsData(int girlId,int _stage)
    {
        if (girlId == 0)
        {
            // Node i corresponds to row i of the stage table, so smsMap values are positions in
            // this result array, not smsIndex values.
            HPTree<SmsDataItem>[] smsData = new HPTree<SmsDataItem>[InitDataManager._smsData0[_stage].smsIndex.Length];

            for (int i = 0; i < smsData.Length; i++)
            {
                smsData[i] = new HPTree<SmsDataItem>();
                SmsDataItem _smsData = new SmsDataItem();
                _smsData.smsIndex = InitDataManager._smsData0[_stage].smsIndex[i];
                _smsData.roleIndex = InitDataManager._smsData0[_stage].roleIndex[i];
                _smsData.smsData = InitDataManager._smsData0[_stage].smsData[i];
                _smsData.smsType = InitDataManager._smsData0[_stage].smsType[i];
                _smsData.picIndex = InitDataManager._smsData0[_stage].picIndex[i];
                _smsData.addExp = InitDataManager._smsData0[_stage].addExp[i];
                _smsData.url = InitDataManager._smsData0[_stage].url[i];
                _smsData.stage = InitDataManager._smsData0[_stage].stage[i];
                smsData[i].Data = _smsData;
            }

            // smsMap is a '|'-separated list such as "1|2" or "-1", where -1 marks no successor.
            for (int i = 0; i < smsData.Length; i++)
            {
                string[] temp = InitDataManager._smsData0[_stage].smsMap[i].Split('|');
                smsData[i].Data.smsMap = new int[temp.Length];
                for (int j = 0; j < smsData[i].Data.smsMap.Length; j++)
                {
                    smsData[i].Data.smsMap[j] = int.Parse(temp[j]);
                }
            }

            // Example: row 0 with smsMap "1|2" gets nodes 1 and 2 added as children in that order,
            // while a row with "-1" gets none. A value outside 0..Length-1 throws
            // IndexOutOfRangeException.
            for (int i = 0; i < smsData.Length; i++)
            {
                for (int j = 0; j < smsData[i].Data.smsMap.Length; j++)
                {
                    if (smsData[i].Data.smsMap[j] != -1)
                    {
                        smsData[i].AddNode(smsData[smsData[i].Data.smsMap[j]]);
                    }
                }
            }
            return smsData;
        }
        else if (girlId == 1)
        {
            // The same three passes over _smsData1.
            HPTree<SmsDataItem>[] smsData = new HPTree<SmsDataItem>[InitDataManager._smsData1[_stage].smsIndex.Length];

            for (int i = 0; i < smsData.Length; i++)
            {
                smsData[i] = new HPTree<SmsDataItem>();
                SmsDataItem _smsData = new SmsDataItem();
                _smsData.smsIndex = InitDataManager._smsData1[_stage].smsIndex[i];
                _smsData.roleIndex = InitDataManager._smsData1[_stage].roleIndex[i];
                _smsData.smsData = InitDataManager._smsData1[_stage].smsData[i];
                _smsData.smsType = InitDataManager._smsData1[_stage].smsType[i];
                _smsData.picIndex = InitDataManager._smsData1[_stage].picIndex[i];
                _smsData.addExp = InitDataManager._smsData1[_stage].addExp[i];
                _smsData.url = InitDataManager._smsData1[_stage].url[i];
                _smsData.stage = InitDataManager._smsData1[_stage].stage[i];
                smsData[i].Data = _smsData;
            }

            for (int i = 0; i < smsData.Length; i++)
            {
                string[] temp = InitDataManager._smsData1[_stage].smsMap[i].Split('|');
                smsData[i].Data.smsMap = new int[temp.Length];
                for (int j = 0; j < smsData[i].Data.smsMap.Length; j++)
                {
                    smsData[i].Data.smsMap[j] = int.Parse(temp[j]);
                }
            }

            for (int i = 0; i < smsData.Length; i++)
            {
                for (int j = 0; j < smsData[i].Data.smsMap.Length; j++)
                {
                    if (smsData[i].Data.smsMap[j] != -1)
                    {
                        smsData[i].AddNode(smsData[smsData[i].Data.smsMap[j]]);
                    }
                }
            }
            return smsData;
        }
        else if (girlId == 2)
        {
            // The same three passes over _smsData2.
            HPTree<SmsDataItem>[] smsData = new HPTree<SmsDataItem>[InitDataManager._smsData2[_stage].smsIndex.Length];

            for (int i = 0; i < smsData.Length; i++)
            {
                smsData[i] = new HPTree<SmsDataItem>();
                SmsDataItem _smsData = new SmsDataItem();
                _smsData.smsIndex = InitDataManager._smsData2[_stage].smsIndex[i];
                _smsData.roleIndex = InitDataManager._smsData2[_stage].roleIndex[i];
                _smsData.smsData = InitDataManager._smsData2[_stage].smsData[i];
                _smsData.smsType = InitDataManager._smsData2[_stage].smsType[i];
                _smsData.picIndex = InitDataManager._smsData2[_stage].picIndex[i];
                _smsData.addExp = InitDataManager._smsData2[_stage].addExp[i];
                _smsData.url = InitDataManager._smsData2[_stage].url[i];
                _smsData.stage = InitDataManager._smsData2[_stage].stage[i];
                smsData[i].Data = _smsData;
            }

            for (int i = 0; i < smsData.Length; i++)
            {
                string[] temp = InitDataManager._smsData2[_stage].smsMap[i].Split('|');
                smsData[i].Data.smsMap = new int[temp.Length];
                for (int j = 0; j < smsData[i].Data.smsMap.Length; j++)
                {
                    smsData[i].Data.smsMap[j] = int.Parse(temp[j]);
                }
            }

            for (int i = 0; i < smsData.Length; i++)
            {
                for (int j = 0; j < smsData[i].Data.smsMap.Length; j++)
                {
                    if (smsData[i].Data.smsMap[j] != -1)
                    {
                        smsData[i].AddNode(smsData[smsData[i].Data.smsMap[j]]);
                    }
                }
            }
            return smsData;
        }
        else
        {
            return null;
        }      
    }

    /// <summary>
    /// 通过PlayerData 中的女孩属性是否可以接受一条SMS && TypeFlow = 2 && Sms != "-1"
    /// </summary>
    /// <param name="girlId"></param>
    /// <returns></returns>
    public static string GetSmsStageNameByGirlSXAndVideoIsPlayed(int girlId)
    {
        // The loops below write smsIsEnd onto the NewLevelData objects in the arrays
        // GameInfoManager exposes, for all three girls whatever girlId is, rather than onto fresh
        // copies from InitLevelData.
        NewLevelData[] _LevelData0 = GameInfoManager.LevelData0;
        NewLevelData[] _LevelData1 = GameInfoManager.LevelData1;
        NewLevelData[] _LevelData2 = GameInfoManager.LevelData2;


        List<PlayerSmsData> tempList0 = PlayerManager.Instance.playerData.playerSmsList0;
        List<PlayerSmsData> tempList1 = PlayerManager.Instance.playerData.playerSmsList1;
        List<PlayerSmsData> tempList2 = PlayerManager.Instance.playerData.playerSmsList2;

        #region 初始化 _LevelData.smsIsEnd
        // For each level row, every saved PlayerSmsData with the same stage name copies its
        // smsIsEnd onto the row; when several match, the last one in the list wins, and rows
        // without a saved entry keep their current value.
        for (int i = 0; i < _LevelData0.Length; i++)
        {
            for (int j = 0; j < tempList0.Count; j++)
            {
                if (_LevelData0[i].sms == tempList0[j].smsStage)
                {
                    _LevelData0[i].smsIsEnd = tempList0[j].smsIsEnd;
                }
            }
        }

        for (int i = 0; i < _LevelData1.Length; i++)
        {
            for (int j = 0; j < tempList1.Count; j++)
            {
                if (_LevelData1[i].sms == tempList1[j].smsStage)
                {
                    _LevelData1[i].smsIsEnd = tempList1[j].smsIsEnd;
                }
            }
        }
        for (int i = 0; i < _LevelData2.Length; i++)
        {
            for (int j = 0; j < tempList2.Count; j++)
            {
                if (_LevelData2[i].sms == tempList2[j].smsStage)
                {
                    _LevelData2[i].smsIsEnd = tempList2[j].smsIsEnd;
                }
            }
        }

        #endregion

        // The player's three stats are the values compared against each row's requirements.
        int charm = PlayerManager.Instance.playerData.charm;
        int knowledge = PlayerManager.Instance.playerData.knowledge;
        int commerce = PlayerManager.Instance.playerData.commerce;

        if (girlId == 0)
        {            
            NewLevelData temp = new NewLevelData();
            for (int i = 0; i < _LevelData0.Length; i++)
            {
                
                // Rows are tested in array order, and the first one that passes returns its sms
                // name. A row qualifies when every stat meets its requirement, its video has been
                // played, its sms is not "-1" and that sms is not finished. Example: with charm
                // 10, knowledge 5 and commerce 3, a row needing 8/5/0 with its video played and an
                // unfinished sms "s2" returns "s2".
                if (charm >= _LevelData0[i].charm && knowledge >= _LevelData0[i].knowledge &&
                commerce >= _LevelData0[i].commerce && _LevelData0[i].videoIsPlayed &&
                _LevelData0[i].sms !="-1" && _LevelData0[i].smsIsEnd == false)
                {
                    Debug.Log("isNewSms0显示对应短信"+_LevelData0[i].sms);
                    return _LevelData0[i].sms;
                }
            }
        }
        // Girls 1 and 2 repeat the same test over their own arrays; the if statements are not
        // chained, but at most one can match because girlId has a single value.
        if (girlId == 1)
        {
            NewLevelData temp = new NewLevelData();
            for (int i = 0; i < _LevelData1.Length; i++)
            {
                if (charm >= _LevelData1[i].charm && knowledge >= _LevelData1[i].knowledge &&
                commerce >= _LevelData1[i].commerce && _LevelData1[i].videoIsPlayed &&
                _LevelData1[i].sms != "-1" && _LevelData1[i].smsIsEnd == false)
                {
                    Debug.Log("isNewSms1显示对应短信" + _LevelData1[i].sms);
                    return _LevelData1[i].sms;
                }
            }
        }
        if (girlId == 2)
        {
            NewLevelData temp = new NewLevelData();
            for (int i = 0; i < _LevelData2.Length; i++)
            {
                if (charm >= _LevelData2[i].charm && knowledge >= _LevelData2[i].knowledge &&
                commerce >= _LevelData2[i].commerce && _LevelData2[i].videoIsPlayed &&
                _LevelData2[i].sms != "-1" && _LevelData2[i].smsIsEnd == false)
                {
                    Debug.Log("isNewSms2显示对应短信" + _LevelData2[i].sms);
                    return _LevelData2[i].sms;
                }
            }
        }

        // Returned when girlId is not 0–2 or no row qualifies, using the same "-1" marker the
        // level data uses for a row without an sms.
        return "-1";
    }

    /// <summary>
    /// Finds the position of the stage table whose first smsStage cell equals _smsStage, for use as
    /// GetSmsData's _stage. It returns 0 both when the first table matches and when none does, and
    /// also for a girlId outside 0–2.
    /// </summary>
    public static int GetSmsIndex(int girlId, string _smsStage)
    {
        int ret = 0;
        if (girlId == 0)
        {
            for (int i = 0; i < InitDataManager._smsData0.Count; i++)
            {
                if (InitDataManager._smsData0[i].smsStage[0].Equals(_smsStage))
                {
                    ret = i;
                    break;
                }
            }
        }
        if (girlId == 1)
        {
            for (int i = 0; i < InitDataManager._smsData1.Count; i++)
            {
                if (InitDataManager._smsData1[i].smsStage[0].Equals(_smsStage))
                {
                    ret = i;
                    break;
                }
            }
        }
        if (girlId == 2)
        {
            for (int i = 0; i < InitDataManager._smsData2.Count; i++)
            {
                if (InitDataManager._smsData2[i].smsStage[0].Equals(_smsStage))
                {
                    ret = i;
                    break;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// True when some saved PlayerSmsData has the given stage name; a null or empty list gives
    /// false. IsHaveSmsName further down makes the same check with its parameters in the other
    /// order.
    /// </summary>
    public static bool isHaveSmsName(string smsName, List<PlayerSmsData> psdList)
    {
        if (psdList != null && psdList.Count > 0)
        {
            for (int i = 0; i < psdList.Count; i++)
            {
                if (psdList[i].smsStage == smsName)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 通过smsName 获取playerData 中的 smsIsEnd
    /// </summary>
    public static bool isEndSmsName(string smsName, List<PlayerSmsData> psdList)
    {
        // Returns the smsIsEnd of the first saved entry with this stage name; an absent entry, a
        // null list and an empty list all read as false, the same as an unfinished sms.
        if (psdList != null && psdList.Count > 0)
        {
            for (int i = 0; i < psdList.Count; i++)
            {
                if (psdList[i].smsStage == smsName)
                {
                    return psdList[i].smsIsEnd;
                }
            }
        }  
        return false;
    }

    #endregion

    #region //phone
    /// <summary>
    /// Position of the phone table whose first phoneStage cell equals the name, for use with
    /// GetPhoneData; the result is 0 when nothing matches as well as when the first table matches.
    /// </summary>
    public static int GetPhoneIndex( string _phoneStage)
    {
        int ret = 0;
        for (int i = 0; i < InitDataManager._phoneData.Count; i++)
        {
            if (InitDataManager._phoneData[i].phoneStage[0].Equals(_phoneStage))
            {
                ret = i;
                break;
            }
        }
        return ret;
    }
    /// <summary>
    /// Builds guide nodes from the table whose first phoneData cell equals _stage. The nodes are
    /// returned without links between them, unlike in the sms, phone and friend builders.
    /// </summary>
    public static HPTree<GuideDataItem>[] GetGuideData(string _stage)
    {
        Debug.Log("GetGuideData " + _stage);
        int num = 0;
        // There is no break, so when several tables match, the last one is used; with no match num
        // stays 0 and the first table is used.
        for (int i = 0; i < InitDataManager._guideData.Count; i++)
        {
            if (InitDataManager._guideData[i].phoneData[0].Equals(_stage))
            {
                num = i;
            }
        }

        HPTree<GuideDataItem>[] guideData = new HPTree<GuideDataItem>[InitDataManager._guideData[num].guideIndex.Length];
        for (int i = 0; i < guideData.Length; i++)
        {
            guideData[i] = new HPTree<GuideDataItem>();
            GuideDataItem _guideData = new GuideDataItem();
            _guideData.guideIndex = InitDataManager._guideData[num].guideIndex[i];
            _guideData.roleIndex = InitDataManager._guideData[num].roleIndex[i];
            _guideData.phoneData = InitDataManager._guideData[num].phoneData[i];
            _guideData.url = InitDataManager._guideData[num].url[i];
            _guideData.soundName = InitDataManager._guideData[num].soundName[i];
            guideData[i].Data = _guideData;
        }
        return guideData;      
    }
    /// <summary>
    /// Builds a phone conversation graph with the same create, parse-map and link passes as
    /// GetSmsData; _stage is a table position such as the one GetPhoneIndex returns.
    /// </summary>
    public static HPTree<PhoneDataItem>[] GetPhoneData(int _stage)
    {
        HPTree<PhoneDataItem>[] phoneData = new HPTree<PhoneDataItem>[InitDataManager._phoneData[_stage].phoneIndex.Length];

        for (int i = 0; i < phoneData.Length; i++)
        {
            phoneData[i] = new HPTree<PhoneDataItem>();
            PhoneDataItem _smsData = new PhoneDataItem();
            _smsData.phoneIndex = InitDataManager._phoneData[_stage].phoneIndex[i];
            _smsData.roleIndex = InitDataManager._phoneData[_stage].roleIndex[i];
            _smsData.phoneData = InitDataManager._phoneData[_stage].phoneData[i];
            _smsData.phoneType = InitDataManager._phoneData[_stage].phoneType[i];
            _smsData.soundData = InitDataManager._phoneData[_stage].soundData[i];
            _smsData.addExp = InitDataManager._phoneData[_stage].addExp[i];
            _smsData.url = InitDataManager._phoneData[_stage].url[i];
            _smsData.soundName = InitDataManager._phoneData[_stage].soundName[i];
            // s_stage takes the first row's phoneData cell of the table, so every node carries the
            // same value.
            _smsData.s_stage = InitDataManager._phoneData[_stage].phoneData[0];

            phoneData[i].Data = _smsData;
        }

        // phoneMap is a '|'-separated list of positions in this result array, with -1 for no
        // successor.
        for (int i = 0; i < phoneData.Length; i++)
        {
            string[] temp = InitDataManager._phoneData[_stage].phoneMap[i].Split('|');
            phoneData[i].Data.phoneMap = new int[temp.Length];
            for (int j = 0; j < phoneData[i].Data.phoneMap.Length; j++)
            {
                phoneData[i].Data.phoneMap[j] = int.Parse(temp[j]);
            }
        }

        // Linking runs after every node exists: a value of 3 adds phoneData[3] as a child, and a
        // position beyond the array throws.
        for (int i = 0; i < phoneData.Length; i++)
        {
            for (int j = 0; j < phoneData[i].Data.phoneMap.Length; j++)
            {
                if (phoneData[i].Data.phoneMap[j] != -1)
                {
                    phoneData[i].AddNode(phoneData[phoneData[i].Data.phoneMap[j]]);
                }
            }
        }

        return phoneData;      
    }
    #endregion

    #region //friend

    #region //friendData

    /// <summary>
    /// 获取朋友信息的剧情名称
    /// </summary>
    public static string GetFriendData_s(int _friendDataIndex)
    {
        // The first friendTextData cell of a table serves as its name, and GetFriendData_i below
        // searches by that same cell, so the two methods convert between a table position and its
        // name.
        return InitDataManager._friendData[_friendDataIndex].friendTextData[0] ;
    }

    /// <summary>
    /// 通过朋友信息的剧情名称，得到此条数据
    /// </summary>
    public static int GetFriendData_i(string _friendDataName)
    {
        // Unlike GetSmsIndex and GetPhoneIndex, a missing name returns -1 here; that value makes
        // GetFriendData throw when used as _stage.
        for (int i = 0; i < InitDataManager._friendData.Count; i++)
        {
            if (InitDataManager._friendData[i].friendTextData[0].Equals(_friendDataName))
            {
                return i;
            }
        }
        return -1;
    }
    #endregion

    /// <summary>
    /// Same three-pass graph build as GetSmsData, for the friend table at position _stage;
    /// friendMap links nodes by array position, and -1 means no successor.
    /// </summary>
    public static HPTree<FriendDataItem>[] GetFriendData(int _stage)
    {
        HPTree<FriendDataItem>[] friendData = new HPTree<FriendDataItem>[InitDataManager._friendData[_stage].friendIndex.Length];

        for (int i = 0; i < friendData.Length; i++)
        {
            friendData[i] = new HPTree<FriendDataItem>();
            FriendDataItem _friendData = new FriendDataItem();
            _friendData.friendIndex = InitDataManager._friendData[_stage].friendIndex[i];
            _friendData.type = InitDataManager._friendData[_stage].type[i];
            _friendData.role0Index = InitDataManager._friendData[_stage].role0Index[i];
            _friendData.role1Index = InitDataManager._friendData[_stage].role1Index[i];
            _friendData.friendTextData = InitDataManager._friendData[_stage].friendTextData[i];
            _friendData.picData = InitDataManager._friendData[_stage].picData[i];
            _friendData.addExp = InitDataManager._friendData[_stage].addExp[i];

            friendData[i].Data = _friendData;
        }

        for (int i = 0; i < friendData.Length; i++)
        {
            string[] temp = InitDataManager._friendData[_stage].friendMap[i].Split('|');
            friendData[i].Data.friendMap = new int[temp.Length];
            for (int j = 0; j < friendData[i].Data.friendMap.Length; j++)
            {
                friendData[i].Data.friendMap[j] = int.Parse(temp[j]);
            }
        }

        for (int i = 0; i < friendData.Length; i++)
        {
            for (int j = 0; j < friendData[i].Data.friendMap.Length; j++)
            {
                if (friendData[i].Data.friendMap[j] != -1)
                {
                    friendData[i].AddNode(friendData[friendData[i].Data.friendMap[j]]);
                }
            }
        }

        return friendData;      
    } 
    #endregion

    #region //video
    /// <summary>
    /// Collects the dialogue lines of the first table whose first videoName cell equals _videoName,
    /// one NewVideoDialogInfo per row in table order. An unknown name gives an empty list; a girlId
    /// outside 0–2 gives null.
    /// </summary>
    public static List<NewVideoDialogInfo> GetVideoDialogInfo(string _videoName, int girlId)
    {
        if (girlId == 0)
        {
            List<NewVideoDialogInfo> ret = new List<NewVideoDialogInfo>();

            for (int i = 0; i < InitDataManager._videoDialogData0.Count; i++)
            {
                if (InitDataManager._videoDialogData0[i].videoName[0].Equals(_videoName))
                {
                    for (int j = 0; j < InitDataManager._videoDialogData0[i].id.Length; j++)
                    {
                        NewVideoDialogInfo newDialog = new NewVideoDialogInfo();
                        newDialog.id = InitDataManager._videoDialogData0[i].id[j];
                        newDialog.videoName = InitDataManager._videoDialogData0[i].videoName[j];
                        newDialog.roleIndex = InitDataManager._videoDialogData0[i].roleIndex[j];
                        newDialog.timeBegin = InitDataManager._videoDialogData0[i].timeBegin[j];
                        newDialog.timeDuration = InitDataManager._videoDialogData0[i].timeDuration[j];
                        newDialog.text = InitDataManager._videoDialogData0[i].text[j];
                        ret.Add(newDialog);
                    }
                    // Stops after the first matching table, so a later table with the same name is
                    // ignored.
                    break;
                }
            }
            return ret;
        }
        else if (girlId == 1)
        {
            List<NewVideoDialogInfo> ret = new List<NewVideoDialogInfo>();

            for (int i = 0; i < InitDataManager._videoDialogData1.Count; i++)
            {
                if (InitDataManager._videoDialogData1[i].videoName[0].Equals(_videoName))
                {
                    for (int j = 0; j < InitDataManager._videoDialogData1[i].id.Length; j++)
                    {
                        NewVideoDialogInfo newDialog = new NewVideoDialogInfo();
                        newDialog.id = InitDataManager._videoDialogData1[i].id[j];
                        newDialog.videoName = InitDataManager._videoDialogData1[i].videoName[j];
                        newDialog.roleIndex = InitDataManager._videoDialogData1[i].roleIndex[j];
                        newDialog.timeBegin = InitDataManager._videoDialogData1[i].timeBegin[j];
                        newDialog.timeDuration = InitDataManager._videoDialogData1[i].timeDuration[j];
                        newDialog.text = InitDataManager._videoDialogData1[i].text[j];
                        ret.Add(newDialog);
                    }
                    break;
                }
            }
            return ret;
        }
        else if (girlId == 2)
        {
            List<NewVideoDialogInfo> ret = new List<NewVideoDialogInfo>();

            for (int i = 0; i < InitDataManager._videoDialogData2.Count; i++)
            {
                if (InitDataManager._videoDialogData2[i].videoName[0].Equals(_videoName))
                {
                    for (int j = 0; j < InitDataManager._videoDialogData2[i].id.Length; j++)
                    {
                        NewVideoDialogInfo newDialog = new NewVideoDialogInfo();
                        newDialog.id = InitDataManager._videoDialogData2[i].id[j];
                        newDialog.videoName = InitDataManager._videoDialogData2[i].videoName[j];
                        newDialog.roleIndex = InitDataManager._videoDialogData2[i].roleIndex[j];
                        newDialog.timeBegin = InitDataManager._videoDialogData2[i].timeBegin[j];
                        newDialog.timeDuration = InitDataManager._videoDialogData2[i].timeDuration[j];
                        newDialog.text = InitDataManager._videoDialogData2[i].text[j];
                        ret.Add(newDialog);
                    }
                    break;
                }
            }
            return ret;
        }
        else
        {
            return null;
        }       
    }
    #endregion

    #region //item
    /// <summary>
    /// Copies the item table into rows with isBuy false, logging each name as it goes.
    /// </summary>
    public static NewItemInfo[] InitShopItemData()
    {
        NewItemInfo[] ret = new NewItemInfo[InitDataManager._itemsData.ID.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewItemInfo();
            ret[i].id = InitDataManager._itemsData.ID[i];
            ret[i].name = InitDataManager._itemsData.name[i];
            Debug.Log("item：" + ret[i].name);
            ret[i].icon = InitDataManager._itemsData.icon[i];
            ret[i].type = InitDataManager._itemsData.type[i];
            ret[i].des = InitDataManager._itemsData.des[i];
            ret[i].price = InitDataManager._itemsData.price[i];
            ret[i].charm = InitDataManager._itemsData.charm[i];
            ret[i].knowledge = InitDataManager._itemsData.knowledge[i];
            ret[i].commerce = InitDataManager._itemsData.commerce[i];
            ret[i].count = InitDataManager._itemsData.count[i];
            ret[i].limit = InitDataManager._itemsData.limit[i];
            ret[i].queue = InitDataManager._itemsData.queue[i];
            ret[i].isBuy = false;
        }

        return ret;
    }
    #endregion 

    #region //job
    /// <summary>
    /// Job rows; photoID is a '|'-separated integer list, and a non-numeric or empty cell makes
    /// int.Parse throw.
    /// </summary>
    public static NewJobInfo[] InitJobData()
    {
        NewJobInfo[] ret = new NewJobInfo[InitDataManager._jobData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewJobInfo();
            ret[i].id = InitDataManager._jobData.id[i];
            ret[i].title = InitDataManager._jobData.title[i];
            ret[i].gold = InitDataManager._jobData.gold[i];
            ret[i].num = InitDataManager._jobData.num[i];
            ret[i].icon = InitDataManager._jobData.icon[i];
            ret[i].gameType = InitDataManager._jobData.gameType[i];
            ret[i].addMoney = InitDataManager._jobData.addMoney[i];
            ret[i].promotion = InitDataManager._jobData.promotion[i];

            string[] temp = InitDataManager._jobData.photoID[i].Split('|');
            ret[i].photoID = new int[temp.Length];
            for (int j = 0; j < ret[i].photoID.Length; j++) {
                ret[i].photoID[j] = int.Parse(temp[j]);
            }
        }

        return ret;
    }    
    #endregion

    #region //task
    /// <summary>
    /// Task rows; the xueshi, money and meili columns fill knowledge, commerce and charm
    /// respectively, and needTiLi fills NeedTiLi.
    /// </summary>
    public static NewTaskInfo[] InitTaskData()
    {
        NewTaskInfo[] ret = new NewTaskInfo[InitDataManager._taskData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewTaskInfo();
            ret[i].id = InitDataManager._taskData.id[i];
            ret[i].title = InitDataManager._taskData.title[i];
            ret[i].icon = InitDataManager._taskData.icon[i];
            ret[i].gameType = InitDataManager._taskData.gameType[i];
            ret[i].knowledge = InitDataManager._taskData.xueshi[i];
            ret[i].commerce = InitDataManager._taskData.money[i];
            ret[i].charm = InitDataManager._taskData.meili[i];
            ret[i].addgold = InitDataManager._taskData.addgold[i];
            ret[i].girlID = InitDataManager._taskData.girlID[i];
            ret[i].NeedTiLi = InitDataManager._taskData.needTiLi[i];
        }

        return ret;
    }    
    #endregion

    #region //story video
    /// <summary>
    /// Copies the video table column by column into rows, with no parsing or derived fields.
    /// </summary>
    public static NewVideoInfo[] InitVideoData()
    {
        NewVideoInfo[] ret = new NewVideoInfo[InitDataManager._videoData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewVideoInfo();
            ret[i].id = InitDataManager._videoData.id[i];
            ret[i].nextName = InitDataManager._videoData.nextName[i];
            ret[i].text = InitDataManager._videoData.text[i];
            ret[i].choice = InitDataManager._videoData.choice[i];
            ret[i].branch = InitDataManager._videoData.branch[i];
            ret[i].dialog = InitDataManager._videoData.dialog[i];
            ret[i].price = InitDataManager._videoData.price[i];
            ret[i].url = InitDataManager._videoData.url[i];
            ret[i].stage = InitDataManager._videoData.stage[i];
            ret[i].name = InitDataManager._videoData.name[i];
            ret[i].title = InitDataManager._videoData.title[i];
            ret[i].main = InitDataManager._videoData.main[i];
        }

        return ret;
    }

    /// <summary>
    /// 新SV视频数据
    /// </summary>
    /// <returns></returns>
    public static NewStoryVideoInfo[] InitStoryVideoData()
    {
        NewStoryVideoInfo[] ret = new NewStoryVideoInfo[InitDataManager._storyVideoData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewStoryVideoInfo();
            ret[i].id = InitDataManager._storyVideoData.id[i];
            ret[i].nextName = InitDataManager._storyVideoData.nextName[i];
            ret[i].text = InitDataManager._storyVideoData.text[i];
            ret[i].choice = InitDataManager._storyVideoData.choice[i];
            ret[i].branch = InitDataManager._storyVideoData.branch[i];
            ret[i].dialog = InitDataManager._storyVideoData.dialog[i];
            ret[i].price = InitDataManager._storyVideoData.price[i];
            ret[i].url = InitDataManager._storyVideoData.url[i];
            ret[i].stage = InitDataManager._storyVideoData.stage[i];
            ret[i].name = InitDataManager._storyVideoData.name[i];
            ret[i].title = InitDataManager._storyVideoData.title[i];
            ret[i].type = InitDataManager._storyVideoData.type[i];
            ret[i].girlId = InitDataManager._storyVideoData.girlId[i];
            ret[i].item = InitDataManager._storyVideoData.item[i];
            ret[i].time = InitDataManager._storyVideoData.time[i];
            ret[i].cover = InitDataManager._storyVideoData.cover[i];
            ret[i].main = InitDataManager._storyVideoData.main[i];
            ret[i].end = InitDataManager._storyVideoData.end[i];

            // canPlay starts true only for rows whose item is -1; any other item value leaves the
            // video locked until searchStoryVideoName or other code sets canPlay.
            if (ret[i].item == -1)
            {
                ret[i].canPlay = true;
            }
            else
            {
                ret[i].canPlay = false;
            }
        }

        return ret;
    }

    #endregion

    #region //touch video 
    /// <summary>
    /// Touch video rows, copied field by field with no parsing.
    /// </summary>
    public static NewTouchVideoData[] InitTouchVideoData()
    {
        NewTouchVideoData[] ret = new NewTouchVideoData[InitDataManager._touchVideoData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewTouchVideoData();
            ret[i].id = InitDataManager._touchVideoData.id[i];
            ret[i].charm = InitDataManager._touchVideoData.charm[i];
            ret[i].knowledge = InitDataManager._touchVideoData.knowledge[i];
            ret[i].commerce = InitDataManager._touchVideoData.commerce[i];
            ret[i].girl = InitDataManager._touchVideoData.girl[i];
            ret[i].part = InitDataManager._touchVideoData.part[i];
            ret[i].cloth = InitDataManager._touchVideoData.cloth[i];
            ret[i].url = InitDataManager._touchVideoData.url[i];
            ret[i].stage = InitDataManager._touchVideoData.stage[i];
            ret[i].videoName = InitDataManager._touchVideoData.videoName[i];
        }

        return ret;
    }    
    #endregion       

    #region //clothes
    /// <summary>
    /// Clothes rows, copied field by field with isBuy starting false.
    /// </summary>
    public static NewClothesData[] InitClothesData()
    {
        NewClothesData[] ret = new NewClothesData[InitDataManager._clothesData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewClothesData();
            ret[i].id = InitDataManager._clothesData.id[i];
            ret[i].girl = InitDataManager._clothesData.girl[i];
            ret[i].name = InitDataManager._clothesData.name[i];
            ret[i].charm = InitDataManager._clothesData.charm[i];
            ret[i].knowledge = InitDataManager._clothesData.knowledge[i];
            ret[i].commerce = InitDataManager._clothesData.commerce[i];
            ret[i].money = InitDataManager._clothesData.money[i];
            ret[i].diamond = InitDataManager._clothesData.diamond[i];
            ret[i].isBuy = false;
        }
        return ret;
    }   
    #endregion 

    #region//idle video
    /// <summary>
    /// Idle video rows, copied field by field.
    /// </summary>
    public static NewIdleVideoData[] InitIdleVideoData()
    {
        NewIdleVideoData[] ret = new NewIdleVideoData[InitDataManager._idleVideoData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewIdleVideoData();
            ret[i].id = InitDataManager._idleVideoData.id[i];
            ret[i].girl = InitDataManager._idleVideoData.girl[i];
            ret[i].cloth = InitDataManager._idleVideoData.cloth[i];
            ret[i].url = InitDataManager._idleVideoData.url[i];
            ret[i].stage = InitDataManager._idleVideoData.stage[i];
            ret[i].videoName = InitDataManager._idleVideoData.videoName[i];
        }
        return ret;
    }    
    #endregion

    #region//game
    /// <summary>
    /// Game rows, copied field by field, including the three win, lose and draw columns.
    /// </summary>
    public static NewGameData[] InitGameData()
    {
        NewGameData[] ret = new NewGameData[InitDataManager._gameData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewGameData();
            ret[i].id = InitDataManager._gameData.id[i];
            ret[i].name = InitDataManager._gameData.name[i];
            ret[i].stamina = InitDataManager._gameData.stamina[i];
            ret[i].money = InitDataManager._gameData.money[i];
            ret[i].type = InitDataManager._gameData.type[i];
            ret[i].win = InitDataManager._gameData.win[i];
            ret[i].win2 = InitDataManager._gameData.win2[i];
            ret[i].win3 = InitDataManager._gameData.win3[i];
            ret[i].lose = InitDataManager._gameData.lose[i];
            ret[i].lose2 = InitDataManager._gameData.lose2[i];
            ret[i].lose3 = InitDataManager._gameData.lose3[i];
            ret[i].draw = InitDataManager._gameData.draw[i];
            ret[i].draw2 = InitDataManager._gameData.draw2[i];
            ret[i].draw3 = InitDataManager._gameData.draw3[i];
            ret[i].url = InitDataManager._gameData.url[i];
            ret[i].stage = InitDataManager._gameData.stage[i];
        }

        return ret;
    } 

    #endregion

    #region //collections
    /// <summary>
    /// Collection rows for one girl, selected the same way as in InitLevelData: 0, 1 and 2 pick
    /// _girlCollection0/1/2, and other ids return null.
    /// </summary>
    public static NewZhenCangData[] InitZhenCangData(int girlId)
    {
        if (girlId == 0)
        {
            NewZhenCangData[] ret = new NewZhenCangData[InitDataManager._girlCollection0.id.Length];

            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new NewZhenCangData();
                ret[i].id = InitDataManager._girlCollection0.id[i];
                ret[i].type = InitDataManager._girlCollection0.type[i];
                ret[i].charm = InitDataManager._girlCollection0.charm[i];
                ret[i].knowledge = InitDataManager._girlCollection0.knowledge[i];
                ret[i].commerce = InitDataManager._girlCollection0.commerce[i];
                ret[i].text = InitDataManager._girlCollection0.text[i];
                ret[i].price = InitDataManager._girlCollection0.price[i];
                ret[i].name = InitDataManager._girlCollection0.name[i];
                ret[i].url = InitDataManager._girlCollection0.url[i];
                ret[i].stage = InitDataManager._girlCollection0.stage[i];
                ret[i].cover = InitDataManager._girlCollection0.cover[i];
                ret[i].cd = InitDataManager._girlCollection0.cd[i];
            }
            return ret;
        }
        else if (girlId == 1)
        {
            NewZhenCangData[] ret = new NewZhenCangData[InitDataManager._girlCollection1.id.Length];

            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new NewZhenCangData();
                ret[i].id = InitDataManager._girlCollection1.id[i];
                ret[i].type = InitDataManager._girlCollection1.type[i];
                ret[i].charm = InitDataManager._girlCollection1.charm[i];
                ret[i].knowledge = InitDataManager._girlCollection1.knowledge[i];
                ret[i].commerce = InitDataManager._girlCollection1.commerce[i];
                ret[i].text = InitDataManager._girlCollection1.text[i];
                ret[i].price = InitDataManager._girlCollection1.price[i];
                ret[i].name = InitDataManager._girlCollection1.name[i];
                ret[i].url = InitDataManager._girlCollection1.url[i];
                ret[i].stage = InitDataManager._girlCollection1.stage[i];
                ret[i].cover = InitDataManager._girlCollection1.cover[i];
                ret[i].cd = InitDataManager._girlCollection1.cd[i];
            }
            return ret;
        }
        else if (girlId == 2)
        {
            NewZhenCangData[] ret = new NewZhenCangData[InitDataManager._girlCollection2.id.Length];

            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new NewZhenCangData();
                ret[i].id = InitDataManager._girlCollection2.id[i];
                ret[i].type = InitDataManager._girlCollection2.type[i];
                ret[i].charm = InitDataManager._girlCollection2.charm[i];
                ret[i].knowledge = InitDataManager._girlCollection2.knowledge[i];
                ret[i].commerce = InitDataManager._girlCollection2.commerce[i];
                ret[i].text = InitDataManager._girlCollection2.text[i];
                ret[i].price = InitDataManager._girlCollection2.price[i];
                ret[i].name = InitDataManager._girlCollection2.name[i];
                ret[i].url = InitDataManager._girlCollection2.url[i];
                ret[i].stage = InitDataManager._girlCollection2.stage[i];
                ret[i].cover = InitDataManager._girlCollection2.cover[i];
                ret[i].cd = InitDataManager._girlCollection2.cd[i];
            }
            return ret;
        }
        else
        {
            return null;
        }  
    }   
    #endregion

    #region//play video
    /// <summary>
    /// Replacement video rows. Each of the five segment groups (ideo, touchFace, touchChest,
    /// touchHand, touchLeg) has three columns, one per countSx slot, and each cell is a "begin|end"
    /// pair parsed into that group's _begin and _end arrays at that slot. Example: an ideo1 cell of
    /// "120|340" sets ideo_begin[1] = 120 and ideo_end[1] = 340.
    /// </summary>
    public static NewReplacementVideoData[] InitReplacementVideoData()
    {
        NewReplacementVideoData[] ret = new NewReplacementVideoData[InitDataManager._rVideoData.id.Length];
        // Number of columns per segment group; the begin and end arrays are sized by it, and the
        // three Split lines per group fill slots 0, 1 and 2.
        int countSx = 3;
        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewReplacementVideoData();
            ret[i].id = InitDataManager._rVideoData.id[i];
            ret[i].girl = InitDataManager._rVideoData.girl[i];
            ret[i].cloth = InitDataManager._rVideoData.cloth[i];
            ret[i].url = InitDataManager._rVideoData.url[i];
            ret[i].stage = InitDataManager._rVideoData.stage[i];
            ret[i].videoName = InitDataManager._rVideoData.videoName[i];
            ret[i].allTime = InitDataManager._rVideoData.allTime[i];
            Debug.Log("InitDataManager._rVideoData.ideo_begin[i].Length !!! " + InitDataManager._rVideoData.ideo0[i].Length);
            string[][] tempSplit = new string[countSx][];
            tempSplit[0] = InitDataManager._rVideoData.ideo0[i].Split('|');
            tempSplit[1] = InitDataManager._rVideoData.ideo1[i].Split('|');
            tempSplit[2] = InitDataManager._rVideoData.ideo2[i].Split('|');
            
            ret[i].ideo_begin = new int[countSx];
            ret[i].ideo_end = new int[countSx];
            for (int j = 0; j < ret[i].ideo_begin.Length; j++)
            {
                // Only the first two parts of each cell are read: a cell with fewer than two parts
                // throws IndexOutOfRangeException, and extra parts are ignored.
                ret[i].ideo_begin[j] = int.Parse(tempSplit[j][0]);
                ret[i].ideo_end[j] = int.Parse(tempSplit[j][1]);
            }

            tempSplit[0] = InitDataManager._rVideoData.touchFace0[i].Split('|');
            tempSplit[1] = InitDataManager._rVideoData.touchFace1[i].Split('|');
            tempSplit[2] = InitDataManager._rVideoData.touchFace2[i].Split('|');
            ret[i].touchFace_begin = new int[countSx];
            ret[i].touchFace_end = new int[countSx];
            for (int j = 0; j < ret[i].touchFace_begin.Length; j++)
            {
                Debug.Log(string.Empty + j);
                ret[i].touchFace_begin[j] = int.Parse(tempSplit[j][0]);
                ret[i].touchFace_end[j] = int.Parse(tempSplit[j][1]);
            }

            tempSplit = new string[3][];
            tempSplit[0] = InitDataManager._rVideoData.touchChest0[i].Split('|');
            tempSplit[1] = InitDataManager._rVideoData.touchChest1[i].Split('|');
            tempSplit[2] = InitDataManager._rVideoData.touchChest2[i].Split('|');
            ret[i].touchChest_begin = new int[countSx];
            ret[i].touchChest_end = new int[countSx];
            for (int j = 0; j < ret[i].touchChest_begin.Length; j++)
            {
                ret[i].touchChest_begin[j] = int.Parse(tempSplit[j][0]);
                ret[i].touchChest_end[j] = int.Parse(tempSplit[j][1]);
            }

            tempSplit = new string[3][];
            tempSplit[0] = InitDataManager._rVideoData.touchHand0[i].Split('|');
            tempSplit[1] = InitDataManager._rVideoData.touchHand1[i].Split('|');
            tempSplit[2] = InitDataManager._rVideoData.touchHand2[i].Split('|');
            ret[i].touchHand_begin = new int[countSx];
            ret[i].touchHand_end = new int[countSx];
            for (int j = 0; j < ret[i].touchHand_begin.Length; j++)
            {
                ret[i].touchHand_begin[j] = int.Parse(tempSplit[j][0]);
                ret[i].touchHand_end[j] = int.Parse(tempSplit[j][1]);
            }

            tempSplit = new string[3][];
            tempSplit[0] = InitDataManager._rVideoData.touchLeg0[i].Split('|');
            tempSplit[1] = InitDataManager._rVideoData.touchLeg1[i].Split('|');
            tempSplit[2] = InitDataManager._rVideoData.touchLeg2[i].Split('|');
            ret[i].touchLeg_begin = new int[countSx];
            ret[i].touchLeg_end = new int[countSx];
            for (int j = 0; j < ret[i].touchHand_begin.Length; j++)
            {
                ret[i].touchLeg_begin[j] = int.Parse(tempSplit[j][0]);
                ret[i].touchLeg_end[j] = int.Parse(tempSplit[j][1]);
            }
        }

        return ret;
    }      
    #endregion

    #region//photoList
    /// <summary>
    /// Builds albums and attaches photos to them: for each album, every photo row whose albumID
    /// equals the album id is appended in table order. The work takes albums × photos comparisons,
    /// and a photo whose albumID matches no album is left out.
    /// </summary>
    public static NewPhotoListInfo[] InitPhotoListData()
    {
        NewPhotoListInfo[] ret = new NewPhotoListInfo[InitDataManager._photoListData.id.Length];

        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = new NewPhotoListInfo();
            ret[i].id = InitDataManager._photoListData.id[i];
            ret[i].title = InitDataManager._photoListData.title[i];
            ret[i].level = InitDataManager._photoListData.level[i];
            ret[i].name = InitDataManager._photoListData.name[i];
            ret[i].url = InitDataManager._photoListData.url[i];

            ret[i].photoList = new List<NewPhotoInfo>();
            for (int j = 0; j < InitDataManager._photoData.albumID.Length; j++)
            {
                if (InitDataManager._photoData.albumID[j] == ret[i].id)
                {
                    NewPhotoInfo newPhoto = new NewPhotoInfo();
                    newPhoto.id = InitDataManager._photoData.id[j];
                    newPhoto.albumID = InitDataManager._photoData.albumID[j];
                    newPhoto.name = InitDataManager._photoData.name[j];
                    newPhoto.price = InitDataManager._photoData.price[j];
                    newPhoto.url = InitDataManager._photoData.url[j];

                    ret[i].photoList.Add(newPhoto);
                }
            }
        }
        return ret;
    }        
    #endregion

    #region//search

    /// <summary>
    /// Returns the element itself from GameInfoManager.GiftData with this id, or null when no id
    /// matches.
    /// </summary>
    public static NewGiftInfo searchNewGift(int _giftID)
    {
        for (int i = 0; i < GameInfoManager.GiftData.Length; i++)
        {
            if (GameInfoManager.GiftData[i].id == _giftID)
            {
                return GameInfoManager.GiftData[i];
            }
        }
        return null;
    }    

    /// <summary>
    /// 检查此物品是否购买
    /// </summary>
    /// <param name="_itemID"></param>
    /// <returns></returns>
    public static bool hasBuyItem(int _itemID) {
        // True when the id appears in the player's playerBuyVideoItem list, which is separate from
        // the bag and from the playerPlotItemData records that BuyItem writes.
        for (int i = 0; i < PlayerManager.Instance.playerData.playerBuyVideoItem.Count; i++)
        {
            if (PlayerManager.Instance.playerData.playerBuyVideoItem[i] == _itemID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// First catalogue row with this id, or null; AddItem(int, int) and
    /// getNewItemListByPlayerBagItemDataList need it to find a row.
    /// </summary>
    public static NewItemInfo searchNewItem(int _itemID)
    {
        for (int i = 0; i < GameInfoManager.ItemData.Length; i++)
        {
            if (GameInfoManager.ItemData[i].id == _itemID)
            {
                return GameInfoManager.ItemData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 通过 PlayerBagItemData.id List ，得到 ItemData list
    /// 并重新设置 iteminfo.count 
    /// </summary>
    /// <param name="pbidList"></param>
    /// <returns></returns>
    public static List<NewItemInfo> getNewItemListByPlayerBagItemDataList(List<PlayerBagItemData> pbidList) {
        // Builds one entry per bag record; a null or empty list returns an empty list, not null.
        List<NewItemInfo> ret = new List<NewItemInfo>();
        if (pbidList != null && pbidList.Count > 0)
        {            
            for (int i = 0; i < pbidList.Count; i++)
            {
                NewItemInfo temp = searchNewItem(pbidList[i].itemID);
                // count is set on the catalogue object that searchNewItem returned, and no copy is
                // made here, so any other holder of that object sees the changed count.
                temp.count = pbidList[i].itemNum;
                ret.Add(temp);
            }
        }
        return ret;
    }

    /// <summary>
    /// 检查玩家背包中是否有此物品
    /// </summary>
    /// <param name="_itemID"></param>
    /// <returns></returns>
    public static PlayerBagItemData searchPlayerBagItem(int _itemID)
    {
        // Returns the first bag record with this id, or null when the player does not hold the
        // item.
        for (int i = 0; i < PlayerManager.Instance.playerData.playerBag.Count; i++)
        {
            if (PlayerManager.Instance.playerData.playerBag[i].itemID == _itemID)
            {
                return PlayerManager.Instance.playerData.playerBag[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 转移道具时更新背包
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_itemCount"></param>
    /// <returns></returns>
    public static PlayerBagItemData UpdatePlayerBagItemData(int _itemID, int _itemCount) {
        // Sets itemNum to _itemCount outright rather than adding to it, on the first matching
        // record; when the id is not in the bag it returns null without adding a record.
        for (int i = 0; i < PlayerManager.Instance.playerData.playerBag.Count; i++)
        {
            if (PlayerManager.Instance.playerData.playerBag[i].itemID == _itemID)
            {
                PlayerManager.Instance.playerData.playerBag[i].itemNum = _itemCount;
                return PlayerManager.Instance.playerData.playerBag[i];
            }
        }
        return null;
    }

    /// <summary>
    /// First-match lookup over GameInfoManager.JobData; the video, touch video and photo list
    /// lookups below follow the same pattern and return null when nothing matches.
    /// </summary>
    public static NewJobInfo searchNewJob(int _jobID)
    {
        for (int i = 0; i < GameInfoManager.JobData.Length; i++)
        {
            if (GameInfoManager.JobData[i].id == _jobID)
            {
                return GameInfoManager.JobData[i];
            }
        }
        return null;
    }
    public static NewVideoInfo searchNewVideo(int _videoID)
    {
        for (int i = 0; i < GameInfoManager.VideoData.Length; i++)
        {
            if (GameInfoManager.VideoData[i].id == _videoID)
            {
                return GameInfoManager.VideoData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Matches the numeric id field; searchStoryVideoName below matches the name string instead.
    /// </summary>
    public static NewStoryVideoInfo searchStoryVideoIndex(int _videIndex)
    {
        for (int i = 0; i < GameInfoManager.StoryVideoData.Length; i++)
        {
            if (GameInfoManager.StoryVideoData[i].id == _videIndex)
            {
                return GameInfoManager.StoryVideoData[i];
            }
        }       
        return null;
    }
     
    /// <summary>
    /// 通过Story的name来找到对应的视频数据
    /// </summary>
    /// <param name="_videoName"></param>
    /// <returns></returns>
    public static NewStoryVideoInfo searchStoryVideoName(int _videoName)
    {
        Debug.Log("=== searchStoryVideo === " + _videoName);
        // The int argument is compared with the stored name through ToString, so 105 matches a
        // name of "105" but not "0105".
        for (int i = 0; i < GameInfoManager.StoryVideoData.Length; i++)
        {
            if (GameInfoManager.StoryVideoData[i].name == _videoName.ToString())
            {
                // If the player has saved an entry with this name, canPlay is set to true on the
                // matched element before it is returned; nothing here sets it back to false, so a
                // video unlocked once stays unlocked on that element.
                if (PlayerManager.Instance.playerData.playerStoryVideoData != null &&
                    PlayerManager.Instance.playerData.playerStoryVideoData.Count > 0)
                {
                    for (int j = 0; j < PlayerManager.Instance.playerData.playerStoryVideoData.Count; j++)
                    {
                        if (PlayerManager.Instance.playerData.playerStoryVideoData[j].storyVideoName == _videoName.ToString())
                        {
                            GameInfoManager.StoryVideoData[i].canPlay = true;
                        }
                    }
                }///当存储的sv list 有数值的时候

                return GameInfoManager.StoryVideoData[i];
            }
        }
        return null;
    }  

    /// <summary>
    /// 检测剧情结尾下载下个视频资源
    /// </summary>
    /// <param name="_videoIndex"></param>
    /// <returns></returns>
    public static List<DownFile> GetDownStoryVideoNext(int _videoIndex)
    {
        // Produces one download descriptor for each story video from array position _videoIndex to
        // the end of GameInfoManager.StoryVideoData, each pointing at Config.downLoadURL with
        // folder "/url/stage" and file "name.mp4". A start past the last position yields an empty
        // list.
        List<DownFile> ret = new List<DownFile>();
        int num = 0;
        for (int i = _videoIndex; i < GameInfoManager.StoryVideoData.Length; i++)
        {
            DownFile newDownFile = new DownFile();
            newDownFile.downIndex = num;
            newDownFile.downUrl = Config.downLoadURL;
            newDownFile.downFolder = "/" + GameInfoManager.StoryVideoData[i].url + "/" + GameInfoManager.StoryVideoData[i].stage;
            newDownFile.downFileName = GameInfoManager.StoryVideoData[i].name + ".mp4";
            ret.Add(newDownFile);
        }

        return ret;
    }

    /// <summary>
    /// Unlike GetDownStoryVideoNext, start and end here are story video ids, looked up with
    /// searchStoryVideoIndex, and end is exclusive: start 1 and end 4 cover ids 1, 2 and 3. An id
    /// with no row makes temp null, and reading its fields then throws.
    /// </summary>
    public static List<DownFile> GetGuideStoryVideoNext(int start,int end)
    {
        List<DownFile> ret = new List<DownFile>();
        int num = 0;
        for (int i = start; i < end; i++)
        {
            NewStoryVideoInfo temp = searchStoryVideoIndex(i);
            DownFile newDownFile = new DownFile();
            newDownFile.downIndex = num;
            newDownFile.downUrl = Config.downLoadURL;
            newDownFile.downFolder = "/" +temp.url + "/" + temp.stage;
            newDownFile.downFileName = temp.name + ".mp4";
            ret.Add(newDownFile);
        }

        return ret;
    }

    /// <summary>
    /// Id of the first story video whose name equals videoName, or 0 when none does.
    /// </summary>
    public static int GetStoryVideoIdByName(string videoName)
    {
        for (int i = 0; i < GameInfoManager.StoryVideoData.Length; i++)
        {
            if (GameInfoManager.StoryVideoData[i].name == videoName)
            {
                return GameInfoManager.StoryVideoData[i].id;
            }
        }
        return 0;
    }


   /// <summary>
   /// Girl id of the first story video whose name equals the number's string form; the result is 0
   /// when none matches, the same value as girl 0.
   /// </summary>
   public static int searchStoryVideoGirlId(int _videoId)
    {
        int girlId = 0;
        for (int i = 0; i < GameInfoManager.StoryVideoData.Length; i++)
        {
            if (GameInfoManager.StoryVideoData[i].name.Equals(_videoId.ToString()))
            {
                girlId = GameInfoManager.StoryVideoData[i].girlId;
                break;
            }
        }

        return girlId;
    } 

    public static NewTouchVideoData searchTouchVideoIndex(int _videIndex)
    {
        for (int i = 0; i < GameInfoManager.TouchVideoData.Length; i++)
        {
            if (GameInfoManager.TouchVideoData[i].id == _videIndex)
            {
                return GameInfoManager.TouchVideoData[i];
            }
        }
        return null;
    }

    public static NewPhotoListInfo searchNewPhotoList(int _photoListID)
    {
        for (int i = 0; i < GameInfoManager.PhotoListData .Length; i++)
        {
            if (GameInfoManager.PhotoListData[i].id == _photoListID)
            {
                return GameInfoManager.PhotoListData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// _idnex is a position in GameInfoManager.PhotoListData, not an album id; the one-argument
    /// overload below searches every album instead.
    /// </summary>
    public static NewPhotoInfo searchNewPhoto(int _idnex,int _photoID)
    {
        for (int i = 0; i < GameInfoManager.PhotoListData[_idnex].photoList.Count; i++)
        {
            if (GameInfoManager.PhotoListData[_idnex].photoList[i].id == _photoID)
            {
                return GameInfoManager.PhotoListData[_idnex].photoList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Scans the albums in order and returns the first photo with this id, so a photo id repeated
    /// across albums resolves to the earliest album.
    /// </summary>
    public static NewPhotoInfo searchNewPhoto(int _photoID)
    {
        for (int i = 0; i < GameInfoManager.PhotoListData.Length; i++)
        {
            for (int j = 0; j < GameInfoManager.PhotoListData[i].photoList.Count; j++)
            {
                if (GameInfoManager.PhotoListData[i].photoList[j].id == _photoID)
                {
                    return GameInfoManager.PhotoListData[i].photoList[j];
                }
            }
        }
        return null;
    }

    #endregion

    #region process with user data
    /// <summary>
    /// 加道具 通过itemID
    /// </summary>
    /// <param name="_itemID"></param>
    /// <param name="_num"></param>
    public static void AddItem(int _itemID, int _num)
    {
        // Resolves the id through the catalogue first, so an id absent from
        // GameInfoManager.ItemData gives null and the overload below throws on _item.id.
        NewItemInfo temp = searchNewItem(_itemID);
        AddItem(temp, _num);                  
    }

    /// <summary>
    /// 加道具
    /// </summary>
    /// <param name="_item"></param>
    /// <param name="_num"></param>
    public static void AddItem(NewItemInfo _item, int _num)
    {
        // Merges into an existing bag record with this id, or else appends a new record. Example:
        // a bag holding 3001×2 plus AddItem(3001, 3) leaves one record 3001×5. _num is not
        // checked, so zero or a negative value is added as given.
        bool isHave = false;
        for (int i = 0; i < PlayerManager.Instance.playerData.playerBag.Count; i++)
        {
            if (PlayerManager.Instance.playerData.playerBag[i].itemID == _item.id)
            {
                PlayerManager.Instance.playerData.playerBag[i].itemNum += _num;
                isHave = true;
                break;
            }
        }
        if (!isHave)
        {
            PlayerBagItemData tempData = new PlayerBagItemData();
            tempData.itemID = _item.id;
            tempData.itemNum = _num;
            PlayerManager.Instance.playerData.playerBag.Add(tempData);
        }
    }

    /// <summary>
    /// 购买道具
    /// </summary>
    /// <param name="_item"></param>
    /// <param name="_num"></param>
    /// <returns></returns>
    public static bool BuyItem(NewItemInfo _item, int _num)
    {
        // The total cost is price × _num: for price 50 and _num 3 the player needs 150 and,
        // starting with 200, is left with 50. When money is short the method returns false and
        // changes nothing.
        if (PlayerManager.Instance.SelfInfo.money >= _item.price*_num)
        {            
            PlayerManager.Instance.SelfInfo.money -= _item.price * _num;
            // Passes the negative total, so the top bar shows a deduction.
            Main.instance.obj_topBar.ShowMoneyEffect(-_item.price * _num);

            //剧情道具
            if (_item.type == 1)
            {
                // A plot item also gets a PlayerPlotItemData record marked as bought; a new record
                // is appended on every purchase, even when one with this id already exists.
                if (PlayerManager.Instance.playerData.playerPlotItemData == null)
                {
                    PlayerManager.Instance.playerData.playerPlotItemData = new List<PlayerPlotItemData>();
                }
                PlayerPlotItemData ppid = new PlayerPlotItemData();
                ppid.itemID = _item.id;
                ppid.isBuy = true;
                PlayerManager.Instance.playerData.playerPlotItemData.Add(ppid);
            }

            // The item goes into the bag whatever its type, and the top bar is refreshed after the
            // bag has changed.
            AddItem(_item, _num);
            Main.instance.UpdateTopBar();
            return true;
        }
        else {
            return false;
        }
    }

    public static void UpdatePlayerStoryVideoData(string videoName)
    {        
        // The first call creates the list with this video. Later calls flip canPlay on an
        // existing entry, or add the new name.
        if (PlayerManager.Instance.playerData.playerStoryVideoData == null)
        {
            PlayerManager.Instance.playerData.playerStoryVideoData = new List<PlayerStoryVideoData>();
            PlayerStoryVideoData temp_playerStoryVideoData = new PlayerStoryVideoData();
            temp_playerStoryVideoData.storyVideoName = videoName;
            temp_playerStoryVideoData.canPlay = true;
            PlayerManager.Instance.playerData.playerStoryVideoData.Add(temp_playerStoryVideoData);
        }
        else
        {
            // Every entry with this name is set, not only the first; found keeps a second entry
            // with the same name from being added.
            bool found = false;
            for (int i = 0; i < PlayerManager.Instance.playerData.playerStoryVideoData.Count; i++)
            {
                if (PlayerManager.Instance.playerData.playerStoryVideoData[i].storyVideoName == videoName)
                {
                    PlayerManager.Instance.playerData.playerStoryVideoData[i].canPlay = true;
                    found = true;
                }
            }
            if (!found)
            {
                PlayerStoryVideoData temp_playerStoryVideoData = new PlayerStoryVideoData();
                temp_playerStoryVideoData.storyVideoName = videoName;
                temp_playerStoryVideoData.canPlay = true;
                PlayerManager.Instance.playerData.playerStoryVideoData.Add(temp_playerStoryVideoData);
            }
        }
    }

    public static int GetPlayerExpUp()
    {
        return 0;
    }

    public static void PlayerLevelUpAdd()
    {
    }

    //当玩家选定了任务时，将任务加入。
    public static void PlayerAddTask(int _taskIndex)
    {
        PlayerTaskData _ptd = new PlayerTaskData();
        PlayerManager.Instance.playerData.playerTask.Add(_ptd);
    }

    /// <summary>
    /// Takes one from the count of a matching bag record and removes the record when its count
    /// reaches exactly zero.
    /// </summary>
    public static void PlayerUseItem(int _itemID)
    {
        for (int i = 0; i < PlayerManager.Instance.playerData.playerBag.Count; i++)
        {
            if (PlayerManager.Instance.playerData.playerBag[i].itemID == _itemID)
            {
                PlayerManager.Instance.playerData.playerBag[i].itemNum--;
                if (PlayerManager.Instance.playerData.playerBag[i].itemNum == 0)
                {
                    PlayerManager.Instance.playerData.playerBag.Remove(PlayerManager.Instance.playerData.playerBag[i]);
                }
            }
        }
    }

    /// <summary>
    /// Returns isBuy of the last package in playerPackageList whose gift has type 0; when none has
    /// type 0, it reads the first package.
    /// </summary>
    public static bool GetBuySms()
    {
        NewGiftInfo _gi;
        int num = 0;
        for (int i = 0; i < PlayerManager.Instance.playerData.playerPackageList.Count; i++) {
            _gi = ToolFunc.searchNewGift(PlayerManager.Instance.playerData.playerPackageList[i].packageIndex);
            if (_gi.type == 0)
            {
                num = i;
            }
        }

        return PlayerManager.Instance.playerData.playerPackageList[num].isBuy;
    }

    /// <summary>
    /// Applies a purchased gift by its id. Ids 17, 18 and 19 set one collection flag each and mark
    /// collection ids 0–23, 0–20 and 0–17 bought for girls 0, 1 and 2 through UpdateZhenCangData.
    /// Id 23 sets nolimit_Package; id 24 restores Time.timeScale to 1 and sets finish_Package. Any
    /// other id grants the gift's items, marks matching package records bought and adds addCoin;
    /// the listed ids do none of those three.
    /// </summary>
    public static void BuySmsComplete(NewGiftInfo _smsData)
    {  
        if (_smsData.id == 17)
        {
            PlayerManager.Instance.playerData.jia_jia_Collections = 1;
            for (int i = 0; i <24; i++)
            {
                UpdateZhenCangData(i, 0, true);
            }
        }
        else if (_smsData.id == 18)
        {
            PlayerManager.Instance.playerData.na_mei_Collections = 1;
            for (int i = 0; i < 21; i++)
            {
                UpdateZhenCangData(i, 1, true);
            }
            
        }
        else if (_smsData.id == 19)
        {
            PlayerManager.Instance.playerData.si_nuo_Collections = 1;
            for (int i = 0; i < 18; i++)
            {
                UpdateZhenCangData(i, 2, true);
            }
        }
        else if (_smsData.id == 23)
        {
            PlayerManager.Instance.playerData.nolimit_Package = 1;
        }
        else if (_smsData.id == 24)
        {
            Time.timeScale = 1;
            PlayerManager.Instance.playerData.finish_Package = 1;
        }
        else
        {
            // Entries with item id -1 are skipped; itemNum is read at the same index, so it needs
            // at least as many entries as itemID.
            for (int j = 0; j < _smsData.itemID.Length; j++)
            {
                if (_smsData.itemID[j] != -1)
                {
                    AddItem(_smsData.itemID[j], _smsData.itemNum[j]);
                }
            }

            for (int i = 0; i < PlayerManager.Instance.playerData.playerPackageList.Count; i++)
            {
                if (PlayerManager.Instance.playerData.playerPackageList[i].packageIndex == _smsData.id)
                {
                    PlayerManager.Instance.playerData.playerPackageList[i].isBuy = true;
                }
            }
            PlayerManager.Instance.SelfInfo.money += _smsData.addCoin;
        }
    }
    /// <summary>
    /// Grants everything in the gift: items (skipping -1 ids), coins to SelfInfo.money and diamonds
    /// to playerData, and adds its charm, knowledge and commerce to the player's stats.
    /// </summary>
    public static void BuyTehuiComplete(NewGiftInfo _tehuiData)
    {
        for (int j = 0; j < _tehuiData.itemID.Length; j++)
        {
            if (_tehuiData.itemID[j] != -1)
            {
                AddItem(_tehuiData.itemID[j], _tehuiData.itemNum[j]);
            }
        }
        PlayerManager.Instance.SelfInfo.money += _tehuiData.addCoin;
        PlayerManager.Instance.playerData.diamond += _tehuiData.addDiamond;

        PlayerManager.Instance.playerData.charm += _tehuiData.charm;
        PlayerManager.Instance.playerData.knowledge += _tehuiData.knowledge;
        PlayerManager.Instance.playerData.commerce += _tehuiData.commerce;      
    }
    /// <summary>
    /// Grants coins and items the same way as BuyTehuiComplete and marks matching package records
    /// bought, then sets extra flags for ids 20, 21 and 22.
    /// </summary>
    public static void BuyPakcageComplete(NewGiftInfo _packageData)
    {

        PlayerManager.Instance.SelfInfo.money += _packageData.addCoin;
        for (int j = 0; j < _packageData.itemID.Length; j++)
        {
            if (_packageData.itemID[j] != -1)
            {
                AddItem(_packageData.itemID[j], _packageData.itemNum[j]);
            }
        }

        for (int i = 0; i < PlayerManager.Instance.playerData.playerPackageList.Count; i++)
        {
            if (PlayerManager.Instance.playerData.playerPackageList[i].packageIndex == _packageData.id)
            {
                PlayerManager.Instance.playerData.playerPackageList[i].isBuy = true;
            }
        }

        Debug.Log("_packageData.id : " + _packageData.id);
        if (_packageData.id == 20)
        {
            PlayerManager.Instance.playerData.finish_Package = 1;
        }

        if (_packageData.id == 21)
        {
            PlayerManager.Instance.playerData.nolimit_Package = 1;
        }
        // Id 22 assigns the gift's charm, knowledge and commerce as the new stat values, replacing
        // what the player had, whereas BuyTehuiComplete adds them.
        if (_packageData.id == 22)
        {
            PlayerManager.Instance.playerData.god_Package = 1;
            PlayerManager.Instance.playerData.charm = _packageData.charm;
            PlayerManager.Instance.playerData.knowledge = _packageData.knowledge;
            PlayerManager.Instance.playerData.commerce = _packageData.commerce;
        }
    }

    /// <summary>
    /// Acts only for id 21: it adds 100 diamonds, 10000 money, 100 tili and 100 stamina, refreshes
    /// the two stamina displays and stores the current time in getNolimitPackageTime.
    /// </summary>
    public static void GetPakcageComplete(NewGiftInfo _packageData)
    {
        if (_packageData.id == 21)
        {
            PlayerManager.Instance.playerData.diamond += 100;
            PlayerManager.Instance.SelfInfo.money += 10000;
            PlayerManager.Instance.playerData.tili += 100;
            PlayerManager.Instance.playerData.stamina += 100;
            Main.instance.panel_newTask.UpdateTiliUIWithFx();
            Main.instance.panel_Game.StaminaUIUpdate();

            Debug.Log("---PlayerManager.Instance.playerData.tili---" + PlayerManager.Instance.playerData.tili);
            Debug.Log("---PlayerManager.Instance.playerData.stamina---" + PlayerManager.Instance.playerData.stamina);
            // This log runs before the assignment below, so it prints the time of the previous
            // claim.
            Debug.Log("PlayerManager.Instance.playerData.getNolimitPackageTime : " + PlayerManager.Instance.playerData.getNolimitPackageTime);
            PlayerManager.Instance.playerData.getNolimitPackageTime = DateTimeUtils.getCurrentDateTimeLongStatic();
        }        
    }

    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes the maximum, so index0 falls in 1–339
    /// and index1 in 1–444, and entry 0 of either list is never chosen. name0 needs at least 340
    /// entries and name1 at least 445, or the indexing can throw.
    /// </summary>
    public static string CreateName()
    {
        int index0 = UnityEngine.Random.Range(1, 340);

        int index1 = UnityEngine.Random.Range(1, 445);

        return InitDataManager._nameData.name0[index0] + InitDataManager._nameData.name1[index1];
    }

    /// <summary>
    /// playerData转成json的string
    /// </summary>
    /// <param name="_info"></param>
    /// <returns></returns>
    public static string playerDataToString(PlayerData _info) {
        return JsonParser.ToString(_info);
    }
    /// <summary>
    /// 清除
    /// </summary>
    /// <param name="_tf">要清除的根节点</param>
    public static void ClearTransform(Transform _tf)
    {
        // Same deferred-Destroy loop as RemoveAllChild; the children disappear at the end of the
        // frame, so childCount still counts them right after the call.
        for (int i = 0; i < _tf.childCount; i++)
        {
            GameObject _go = _tf.GetChild(i).gameObject;
            UnityEngine.Object.Destroy(_go);
        }
    }

    /// <summary>
    /// 通过girlId 和 视频名称来得到短信名称
    /// </summary>
    /// <param name="videoName"></param>
    /// <param name="girlId"></param>
    /// <returns></returns>
    public static string GetSmsNameByVideoName(string videoName,int girlId) {

        // For girlId 0–2, returns the sms of the first row in GameInfoManager's level array whose
        // video equals the parsed name, or "-1" when nothing matches or girlId is anything else.
        // videoName is parsed again for each row compared, and a non-numeric name throws
        // FormatException.
        if (girlId == 0)
        {
            NewLevelData[] _LevelData = GameInfoManager.LevelData0;

            if (_LevelData != null && _LevelData.Length > 0)
            {
                for (int i = 0; i < _LevelData.Length; i++)
                {

                    if (_LevelData[i].video == int.Parse(videoName))
                    {
                        return _LevelData[i].sms;
                    }
                }
            }
        }
        if (girlId == 1)
        {
            NewLevelData[] _LevelData = GameInfoManager.LevelData1;

            if (_LevelData != null && _LevelData.Length > 0)
            {
                for (int i = 0; i < _LevelData.Length; i++)
                {

                    if (_LevelData[i].video == int.Parse(videoName))
                    {
                        return _LevelData[i].sms;
                    }
                }
            }
        }
        if (girlId == 2)
        {
            NewLevelData[] _LevelData = GameInfoManager.LevelData2;

            if (_LevelData != null && _LevelData.Length > 0)
            {
                for (int i = 0; i < _LevelData.Length; i++)
                {

                    if (_LevelData[i].video == int.Parse(videoName))
                    {
                        return _LevelData[i].sms;
                    }
                }
            }
        }

        return "-1";
    }

    /// <summary>
    /// 获取通过videoName
    /// 然后获取levelData的sms
    /// 然后寻找player 的相对于 sms 的smsIsEnd
    /// 
    /// 因为是PreviousSmsIsEnd
    /// 
    /// </summary>
    /// <returns></returns>
    public static bool GetPreviousSmsByVideoNameIsEnd(string videoName,int girlId)
    {
        // Decides whether the sms of the level before the one for this video is finished. After
        // syncing smsIsEnd from this girl's saved list, it takes the id of the level whose video
        // matches and looks up the row whose id is one lower.
        int index=-1;
        if (girlId == 0)
        {
            NewLevelData[] _LevelData = GameInfoManager.LevelData0;           

            List<PlayerSmsData> tempList0 = PlayerManager.Instance.playerData.playerSmsList0;
          
            #region 初始化 _LevelData.smsIsEnd
            for (int i = 0; i < _LevelData.Length; i++)
            {
                for (int j = 0; j < tempList0.Count; j++)
                {
                    if (_LevelData[i].sms == tempList0[j].smsStage)
                    {
                        _LevelData[i].smsIsEnd = tempList0[j].smsIsEnd;
                    }
                }
            }


            #endregion

                   

            // There is no break, so with several matching rows the last id wins.
            if (_LevelData != null && _LevelData.Length > 0)
            {
                for (int i = 0; i < _LevelData.Length; i++)
                {

                    if (_LevelData[i].video == int.Parse(videoName))
                    {
                        index= _LevelData[i].id;
                    }
                }
            }

            // An unmatched video (-1) and the ids 1001, 2001 and 3001 for girls 0, 1 and 2 return
            // true without a lookup. Example: a match on id 1005 checks the row with id 1004 and
            // returns its smsIsEnd; if no row has that id, the method ends at the final return
            // false.
            if (index != -1 && index !=1001)
            {
                index--;
                for (int i = 0; i < _LevelData.Length; i++)
                {
                    if (_LevelData[i].id == index)
                    {
                        return _LevelData[i].smsIsEnd;
                    }
                }
            }
            else
            {
                return true;
            }
        }
        // Girls 1 and 2 repeat the same steps with their own arrays and lists, with ids 2001 and
        // 3001 returning true directly.
        if (girlId == 1)
        {
            NewLevelData[] _LevelData = GameInfoManager.LevelData1;

            List<PlayerSmsData> tempList1 = PlayerManager.Instance.playerData.playerSmsList1;
            #region 初始化 _LevelData.smsIsEnd
            for (int i = 0; i < _LevelData.Length; i++)
            {
                for (int j = 0; j < tempList1.Count; j++)
                {
                    if (_LevelData[i].sms == tempList1[j].smsStage)
                    {
                        _LevelData[i].smsIsEnd = tempList1[j].smsIsEnd;
                    }
                }
            }
            #endregion

            if (_LevelData != null && _LevelData.Length > 0)
            {
                for (int i = 0; i < _LevelData.Length; i++)
                {

                    if (_LevelData[i].video == int.Parse(videoName))
                    {
                        index = _LevelData[i].id;
                    }
                }
            }

            if (index != -1 && index!=2001)
            {
                index--;
                for (int i = 0; i < _LevelData.Length; i++)
                {
                    if (_LevelData[i].id == index)
                    {
                        return _LevelData[i].smsIsEnd;
                    }
                }
            }
            else
            {
                return true;
            }
        }
        if (girlId == 2)
        {
            NewLevelData[] _LevelData = GameInfoManager.LevelData2;

            List<PlayerSmsData> tempList2 = PlayerManager.Instance.playerData.playerSmsList2;
            #region 初始化 _LevelData.smsIsEnd
            for (int i = 0; i < _LevelData.Length; i++)
            {
                for (int j = 0; j < tempList2.Count; j++)
                {
                    if (_LevelData[i].sms == tempList2[j].smsStage)
                    {
                        _LevelData[i].smsIsEnd = tempList2[j].smsIsEnd;
                    }
                }
            }
            #endregion

            if (_LevelData != null && _LevelData.Length > 0)
            {
                for (int i = 0; i < _LevelData.Length; i++)
                {

                    if (_LevelData[i].video == int.Parse(videoName))
                    {
                        index = _LevelData[i].id;
                    }
                }
            }

            if (index != -1 && index != 3001)
            {
                index--;
                for (int i = 0; i < _LevelData.Length; i++)
                {
                    if (_LevelData[i].id == index)
                    {
                        return _LevelData[i].smsIsEnd;
                    }
                }
            }
            else
            {
                return true;
            }
        }

        // Reached for a girlId outside 0–2, or when no row has the id one lower.
        return false;
        
    }

    /// <summary>
    /// 视频名称是否加在Leveldata中有
    /// </summary>
    /// <param name="girlId"></param>
    /// <param name="videoName"></param>
    /// <returns></returns>
    public static bool VideoNameIsHaveInLevelData(int girlId,int videoName) {

        // Uses a fresh copy of the level table, so the answer depends only on configuration; for a
        // girlId outside 0–2 InitLevelData returns null and reading Length then throws.
        NewLevelData[] _LevelData = InitLevelData(girlId);

        for (int i = 0; i < _LevelData.Length; i++)
        {
            if (_LevelData[i].video == videoName)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Makes the same check as VideoNameIsHaveInLevelData after parsing endVideoName, parsing it
    /// again for each row compared.
    /// </summary>
    public static bool StoryVideoIsEnd(int girlId, string endVideoName)
    {
        NewLevelData[] _LevelData = InitLevelData(girlId);
        for (int i = 0; i < _LevelData.Length; i++)
        {
            if (_LevelData[i].video == int.Parse(endVideoName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the first character of s is "s" in either case, compared under the current
    /// culture; an empty s makes Substring throw ArgumentOutOfRangeException, and a null s throws
    /// NullReferenceException.
    /// </summary>
    public static bool StringHaveLetter(string s, string letter)
    {
        if (s.Substring(0,1).Equals("s",StringComparison.CurrentCultureIgnoreCase))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    #region

    /// <summary>  
    /// 返回从最小值到最大值需要n个不同间隔数互不重复的随机数  
    /// </summary>  
    /// <param name="min">最小值</param>  
    /// <param name="max">最大值</param>  
    /// <param name="n">返回n个</param>  
    /// <returns>返回值</returns>  
    public static int[] RandomArray(int min, int max, int n)
    {
        // Returns n distinct integers from min to max inclusive, in random order, or null when max
        // < min or n exceeds the size of the range. Example: min 1 and max 5 give len 5, so up to
        // five values can be requested.
        int len = max - min + 1;
        if (max < min || n > len)
        {
            return null;
        }
        //初始化给定范围的待选数组  
        int[] source = new int[len];
        for (int i = min; i < min + len; i++)
        {
            source[i - min] = i;
        }
        // Partial shuffle: each step picks a random slot among the first len entries, then moves
        // the last live entry into that slot and shrinks len, so a value cannot be picked twice.
        int[] result = new int[n];
        System.Random rd = new System.Random();
        for (int i = 0, index; i < result.Length; i++)
        {
            //待取得的下标值  
            index = System.Math.Abs(rd.Next() % len--);
            result[i] = source[index];
            //这个下表的数据用尾部数据代替  
            source[index] = source[len];
        }
        return result;
    }
    #endregion

    ///<summary>
    /// 
    /// 粒子系统长度(-1表示源是循环的)
    ///</summary>
    /// <param name="transform">粒子节点</param>
    /// <returns>粒子系统长度</returns>
    ///
    public static float ParticleSystemLength(Transform transform)
    {
        // Returns -1 as soon as an enabled, looping system is found; otherwise the result is the
        // longest time any enabled system needs, and disabled emitters are ignored.
        // GetComponentsInChildren covers the node's own active systems as well as those of its
        // active children.
        ParticleSystem[] systems = transform.GetComponentsInChildren<ParticleSystem>();

        float life = 0f;

        foreach (var system in systems)
        {
            if (system.enableEmission)
            {
                if (system.loop)
                    return -1f;

                float emissionTime;
                // A system with no emission rate is timed as its delay plus one particle lifetime,
                // and any other as its delay plus the longer of duration and lifetime. Example:
                // delay 0.5, duration 2, lifetime 1 and rate 10 give 2.5.
                if (system.emissionRate <= 0.0)
                {
                    emissionTime = system.startDelay + system.startLifetime;
                }
                else
                {
                    emissionTime = system.startDelay + Math.Max(system.duration, system.startLifetime);
                }

                if (emissionTime > life)
                    life = emissionTime;
            }
        }

        return life;
    }

    /// <summary>
    /// 判断两个list中的int是否完全一致
    /// </summary>
    /// <param name="pvid1"></param>
    /// <param name="pvid2"></param>
    /// <returns></returns>
    public static bool EqualList(List<PlayerVideoItemData> pvid1, List<PlayerVideoItemData> pvid2) {

        // Lists of different sizes are unequal at once; otherwise each element of pvid2 must be
        // found in pvid1 through List.Contains, which uses PlayerVideoItemData's Equals. Order is
        // ignored and duplicates are not counted, so [a,a,b] and [a,b,b] compare equal.
        if (pvid1.Count != pvid2.Count) {
            return false;
        }

        for (int i = 0; i < pvid2.Count; i++)
        {
            if (!pvid1.Contains(pvid2[i]))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 贴图像素翻转 180  水平方向
    /// </summary>
    /// <param name="texture2d"></param>
    /// <returns></returns>
    public static Texture2D horizontalFlipPic(Texture2D texture2d)
    {

        // Builds a new texture with the columns reversed: column i of the result takes column
        // width-i-1 of the source, so in a 4-pixel-wide image column 0 receives column 3. The
        // source must be readable for GetPixels, and Apply uploads the result.
        int width = texture2d.width;
        int height = texture2d.height;
        Texture2D texture = new Texture2D(width, height);
        for (int i = 0; i < width; i++)
        {
            texture.SetPixels(i, 0, 1, height, texture2d.GetPixels(width - i - 1, 0, 1, height));
        }
        texture.Apply();

        return texture;
    }

    /// <summary>
    /// 贴图像素翻转 180 垂直方向
    /// </summary>
    /// <param name="texture2d"></param>
    /// <returns></returns>
    public static Texture2D verticalFlipPic(Texture2D texture2d)
    {
        // Same approach as horizontalFlipPic but on rows: row i takes row height-i-1, which turns
        // the image upside down.
        int width = texture2d.width;
        int height = texture2d.height;
        Texture2D texture = new Texture2D(width, height);
        for (int i = 0; i < height; i++)
        {
            texture.SetPixels(0, i, width, 1, texture2d.GetPixels(0, height - i - 1, width, 1));
        }
        texture.Apply();
        return texture;
    }

    #region//FlyTo

    /// <summary>
    /// Fades the graphic in while raising it 25 units over 0.5 s, holds it for 1 s, then fades it
    /// out while raising it to 50 units above the start over 0.5 s, 2 s in all. The graphic is made
    /// fully transparent first, so the fade-in starts from zero.
    /// </summary>
    public static void FlyTo(Graphic graphic)
    {
        RectTransform rtF = graphic.rectTransform;
        Color c = graphic.color;

        c.a = 0;
        graphic.color = c;

        Sequence mSequence = DOTween.Sequence();

        // Both targets are computed from the starting y now, so the second move covers the
        // remaining 25 units rather than 50 more.
        Tweener riseIn = rtF.DOLocalMoveY(rtF.localPosition.y + 25, 0.50f, false);
        Tweener riseOut = rtF.DOLocalMoveY(rtF.localPosition.y + 50, 0.50f, false);
        Tweener fadeIn = graphic.DOColor(new Color(c.r, c.g, c.b, 1.0f), 0.50f);
        Tweener fadeOut = graphic.DOColor(new Color(c.r, c.g, c.b, 0.0f), 0.50f);

        // Join runs the fade alongside the move appended just before it, so position and alpha
        // change together.
        mSequence.Append(riseIn);
        mSequence.Join(fadeIn);
        mSequence.AppendInterval(1);
        mSequence.Append(riseOut);
        mSequence.Join(fadeOut);
    }

    /// <summary>
    /// Same animation as the one-argument FlyTo; action runs once the whole sequence has finished.
    /// </summary>
    public static void FlyTo(Graphic graphic, Action action)
    {
        RectTransform rtF = graphic.rectTransform;
        Color c = graphic.color;

        c.a = 0;
        graphic.color = c;

        Sequence mSequence = DOTween.Sequence();

        Tweener riseIn = rtF.DOLocalMoveY(rtF.localPosition.y + 25, 0.50f, false);
        Tweener riseOut = rtF.DOLocalMoveY(rtF.localPosition.y + 50, 0.50f, false);
        Tweener fadeIn = graphic.DOColor(new Color(c.r, c.g, c.b, 1.0f), 0.50f);
        Tweener fadeOut = graphic.DOColor(new Color(c.r, c.g, c.b, 0.0f), 0.50f);

        mSequence.Append(riseIn);
        mSequence.Join(fadeIn);
        mSequence.AppendInterval(1);
        mSequence.Append(riseOut).OnStepComplete(() =>
        {

        });
        // Join returns the sequence itself, so OnComplete is attached to the sequence and fires
        // after the fade-out ends.
        mSequence.Join(fadeOut).OnComplete(() =>
        {
            action();
        });


    }
    #endregion

    /// <summary>
    /// Records a collection item as bought or not for one girl in the player's list, creating the
    /// list when it is null and writing it back to playerData at the end.
    /// </summary>
    public static void UpdateZhenCangData(int id, int girldId, bool isBuy) {

        PlayerZhenCangItemData tempZhencang = new PlayerZhenCangItemData();
        tempZhencang.id = id;
        tempZhencang.girlID = girldId;
        tempZhencang.isBuy = isBuy;
        List<PlayerZhenCangItemData> tempZhenCangItemDataList = PlayerManager.Instance.playerData.playerZhenCangItemDataList;

        if (tempZhenCangItemDataList == null)
        {
            tempZhenCangItemDataList = new List<PlayerZhenCangItemData>();
        }

        // Contains compares with PlayerZhenCangItemData's Equals, so the new record is appended
        // unless an equal one is already present; when it is, entries with matching id and girl
        // get isBuy true whatever the isBuy argument was.
        if (!tempZhenCangItemDataList.Contains(tempZhencang))
        {
            tempZhenCangItemDataList.Add(tempZhencang);
        }
        else
        {
            for (int i = 0; i < tempZhenCangItemDataList.Count; i++)
            {
                if (tempZhenCangItemDataList[i].id == id && tempZhenCangItemDataList[i].girlID == girldId)
                {
                    tempZhenCangItemDataList[i].isBuy = true;
                }
            }
        }

        PlayerManager.Instance.playerData.playerZhenCangItemDataList = tempZhenCangItemDataList;
    }


    /// <summary>
    /// Walks backwards so RemoveAt does not shift items still to be checked, which removes every
    /// occurrence. The list passed in is changed and returned: [3,1,3] with removeValue 3 becomes
    /// [1].
    /// </summary>
    public static List<int> RemoveList(List<int> value,int removeValue)
    {
        for (int i = value.Count - 1; i >= 0; i--)
        {
            if (value[i] == removeValue)
            {
                value.RemoveAt(i);
            }
        }
        return value;
    }

    /// <summary>
    /// Copies ppid.isBuy onto every entry in the player's plot item list with the same item id;
    /// nothing is added when no entry matches, and a null list is returned as null.
    /// </summary>
    public static List<PlayerPlotItemData> UpdatePlayerPlotItemDataList(PlayerPlotItemData ppid) {

        List<PlayerPlotItemData> ret = PlayerManager.Instance.playerData.playerPlotItemData;
        if(ret!=null && ret.Count>0){
            for (int i = 0; i < ret.Count; i++)
            {
                if (ret[i].itemID == ppid.itemID)
                {
                    ret[i].isBuy = ppid.isBuy;
                }
            }
        }
        return ret;
    }

    public static bool IsHaveSmsName(List<PlayerSmsData> psdList, string smsStage) {

        if (psdList != null && psdList.Count > 0)
        {
            for (int i = 0; i < psdList.Count; i++)
            {
                if (psdList[i].smsStage == smsStage)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Sms name of the first row, in a fresh copy of the girl's level table, whose video equals
    /// videoName, or "-1" when none matches.
    /// </summary>
    public static string GetSmsInLevelDataByVideoName(int girlId, int videoName)
    {        
        NewLevelData[] tempLevelData = InitLevelData(girlId);
        for (int i = 0; i < tempLevelData.Length; i++)
        {
            if (tempLevelData[i].video == videoName)
            {
                return tempLevelData[i].sms;
            }
        }

        return "-1";
    }

    /// <summary>
    /// Looks up the sms for this video in a fresh level table (the last matching row wins, as there
    /// is no break), then reports the player's saved smsIsEnd for it. A row whose sms is "-1"
    /// counts as finished and returns true, while an sms the player has no record of returns false.
    /// </summary>
    public static bool GetSmsIsEndByVideoNameInLevelData(int girlId ,int videoName) {

        string smsStage = string.Empty;
        NewLevelData[] tempLevelData = InitLevelData(girlId);
        for (int i = 0; i < tempLevelData.Length; i++)
        {
            if (tempLevelData[i].video == videoName)
            {
                smsStage = tempLevelData[i].sms;
            }
        }
        if (smsStage == "-1")
        {
            return true;
        }

        if (girlId == 0)
        {
            List<PlayerSmsData> _playerSmsDataList = PlayerManager.Instance.playerData.playerSmsList0;
            for (int i = 0; i < _playerSmsDataList.Count; i++)
            {
                if (_playerSmsDataList[i].smsStage ==smsStage)
                {
                    return _playerSmsDataList[i].smsIsEnd;
                }
            }
            return false;
        }
        if (girlId == 1)
        {
            List<PlayerSmsData> _playerSmsDataList = PlayerManager.Instance.playerData.playerSmsList1;
            for (int i = 0; i < _playerSmsDataList.Count; i++)
            {
                if (_playerSmsDataList[i].smsStage == smsStage)
                {
                    return _playerSmsDataList[i].smsIsEnd;
                }
            }
            return false;
        }
        if (girlId == 2)
        {
            List<PlayerSmsData> _playerSmsDataList = PlayerManager.Instance.playerData.playerSmsList2;
            for (int i = 0; i < _playerSmsDataList.Count; i++)
            {
                if (_playerSmsDataList[i].smsStage == smsStage)
                {
                    return _playerSmsDataList[i].smsIsEnd;
                }
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// 通过先前sms来取得是否可以直接播放isEnd
    /// </summary>
    /// <param name="girlId"></param>
    /// <param name="videoName"></param>
    /// <returns></returns>
    public static bool GetPreviousSmsIsEndByVideoNameInLevelData(int girlId, int videoName)
    {
        // A match at position 0 of the fresh level table counts as finished and returns true. For
        // a match elsewhere, the sms of that matching row is looked up in the player's list: a
        // "-1" sms also returns true, and an sms with no saved record returns false.
        string smsStage = string.Empty;
        NewLevelData[] tempLevelData = InitLevelData(girlId);
        for (int i = 0; i < tempLevelData.Length; i++)
        {
            if (tempLevelData[i].video == videoName)
            {
                if (i == 0)
                {
                    smsStage = "-1";
                }
                else
                {
                    smsStage = tempLevelData[i].sms;
                }
            }
        }
        if (smsStage == "-1")
        {
            return true;
        }

        if (girlId == 0)
        {
            List<PlayerSmsData> _playerSmsDataList = PlayerManager.Instance.playerData.playerSmsList0;
            for (int i = 0; i < _playerSmsDataList.Count; i++)
            {
                if (_playerSmsDataList[i].smsStage == smsStage)
                {
                    return _playerSmsDataList[i].smsIsEnd;
                }
            }
            return false;
        }
        if (girlId == 1)
        {
            List<PlayerSmsData> _playerSmsDataList = PlayerManager.Instance.playerData.playerSmsList1;
            for (int i = 0; i < _playerSmsDataList.Count; i++)
            {
                if (_playerSmsDataList[i].smsStage == smsStage)
                {
                    return _playerSmsDataList[i].smsIsEnd;
                }
            }
            return false;
        }

        if (girlId == 2)
        {
            List<PlayerSmsData> _playerSmsDataList = PlayerManager.Instance.playerData.playerSmsList2;
            for (int i = 0; i < _playerSmsDataList.Count; i++)
            {
                if (_playerSmsDataList[i].smsStage == smsStage)
                {
                    return _playerSmsDataList[i].smsIsEnd;
                }
            }
            return false;
        }

        return false;
    }
    #endregion

    #endregion
}
