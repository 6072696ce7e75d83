/*
 * Drives login and character setup against the server through chained Messager callbacks. A quick
 * login registers the user ID and stores the returned token, then asks for the character. If one
 * exists, its data is loaded and the game jumps to the saved progress. Otherwise a character is
 * generated and its starting data is sent back before progress is set to 0. The panel also hosts a
 * name and head picker for creating a character, and a timed introduction text whose countdown in
 * Update hides the panel and sets progress to 10 or 20.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Panel_Login : MonoBehaviour
{


    public bool toggle_nickname;//true为ture姓名，false为匿名

    public Text nickname;
    public Text password;

    //=======================================================
    public GameObject obj_panelCreatePlayer;
    public GameObject obj_panelIntroduce;
    public Text text_introduce;
    /// <summary>
    /// 0 or 1 picks the progress that Update sets when the introduction ends; any other value only
    /// hides the panel.
    /// </summary>
    public int introType;

    public GameObject obj_logo;

    public Button btn_quickLogin;
    public Button btn_changeName;
    public Image img_head;
    public Button btn_createPlayer;
    public InputField input_name;
    //==============================================
    public static Panel_Login instance;
    /// <summary>
    /// Head chosen through Event_ChangeHead; it stays 0 until the player changes it and is sent
    /// with every character generation.
    /// </summary>
    private int headIndex;
    private bool isShowIntroduce;
    /// <summary>
    /// Frames left for the introduction; Update removes one per frame while the panel is active.
    /// </summary>
    private int _time;
    public bool isLogined;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        // Both sub-panels start hidden, and the Show methods open the one needed.
        obj_panelCreatePlayer.SetActive(false);
        obj_panelIntroduce.SetActive(false);
        isShowIntroduce = false;
    }
    void Start()
    {
        SoundManager.instance.PlayBackground(0);//0登錄界面背景音樂
    }

    // Update is called once per frame
    void Update()
    {
        if (isShowIntroduce)
        {
            // Counted in frames, not seconds: a _showTime of 120 lasts about two seconds at 60
            // frames per second.
            _time--;
            if (_time <= 0)
            {
                isShowIntroduce = false;
                // Hiding the panel also stops Update, so the countdown cannot fire again until
                // ShowIntroduce resets it.
                this.gameObject.SetActive(false);
                switch (introType)
                {
                    case 0:
                        Main.instance.SetGameMainProgress(10);
                        break;
                    case 1:
                        Main.instance.SetGameMainProgress(20);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Account sent to Register and later reported to the SDK after character creation; setUserId
    /// must be called before OnClick_QuickLogin for a new value to be used.
    /// </summary>
    string userId = "16g213d038ddtfh887";
    public void setUserId(string Id)
    {
        userId = Id;
    }
    //占位用按鈕|快速登錄用按鈕
    public void OnClick_QuickLogin()
    {//進行快速登錄的行爲
        SoundManager.instance.PlayNewAUD(1, false);
        // Starts the chain QuickLoginComplete, then OnInitPlayerComplete, and for a new player
        // OnCreatePlayerComplete and OnUpdateNewPlayerDataComplete.
        Messager.Instance.Register(userId, QuickLoginComplete);
    }

    private void QuickLoginComplete(Header header, string s)
    {
        // Code 0 means success; any other code shows header.desc and stops the chain.
        if (header.code == 0)
        {
            RegisterResp _resp = JsonParser.ToObject<RegisterResp>(s);

            QuickLoginInfo _info = new QuickLoginInfo();
            // The token is kept in RegInfo because each later request in the chain reads it from
            // there.
            _info.token = _resp.data;
            _info.msg = string.Empty;
            PlayerManager.Instance.RegInfo = _info;

            Messager.Instance.InitCharacter(PlayerManager.Instance.RegInfo.token, OnInitPlayerComplete);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    private void OnInitPlayerComplete(Header header, string s)//初始化角色信息
    {
        // Code 0 means a character exists; any other code is taken to mean none, and a character
        // is generated at once with a random name and the current head, without opening the create
        // panel.
        if (header.code == 0)
        {//該角色已經存在
            InitCharacterResp _resp = JsonParser.ToObject<InitCharacterResp>(s);

            // The clock is set from the server time first, and SetPlayerInfo must run before
            // SetGameMainProgress, because that call reads the gameProgress that SetPlayerInfo
            // loads.
            DateTimeUtils.instance.initDefaultDateTime(header.time);
            SetPlayerInfo(_resp);
            this.gameObject.SetActive(false);
            Main.instance.SetGameMainProgress(PlayerManager.Instance.playerData.gameProgress);
        }
        else
        {//該角色不存在，轉入角色創建界面
            Messager.Instance.GenerateCharacter(PlayerManager.Instance.RegInfo.token, ToolFunc.CreateName(), 0, headIndex, OnCreatePlayerComplete);
        }
    }
    public void OnClick_ChangeHead()
    {
        // Passes the current face so the picker can start from it; the player's choice comes back
        // through Event_ChangeHead.
        ChangeHeadManager.instance.ShowChangeHead(PlayerManager.Instance.SelfInfo.face, Event_ChangeHead);
    }
    public void Event_ChangeHead(int _index)
    {
        headIndex = _index;
        // Index 3 loads the sprite login_head3.
        img_head.overrideSprite = ToolFunc.loadSprite("login_head" + _index);
    }
    public void OnClick_ChangeName()
    {
        // Fills the field with a generated name that the player can still edit.
        input_name.text = ToolFunc.CreateName();
    }
    //===============================================================
    public void ShowLogin()
    {//打開界面顯示登錄按鈕
        // Starts the SDK login and shows the quick login button and logo; the create and
        // introduction sub-panels are left as they were.
        CommnSdk.instance.StartLogin();
        this.gameObject.SetActive(true);
        btn_quickLogin.gameObject.SetActive(true);
        obj_logo.gameObject.SetActive(true);
    }
    public void ChangeAccount()
    {
        CommnSdk.instance.StartLogin();
    }
    public void ShowCreatePlayer()
    {//打開界面顯示創建角色按鈕
        this.gameObject.SetActive(true);
        // Hides the quick login button and logo so only the create panel's controls stay in view.
        btn_quickLogin.gameObject.SetActive(false);
        obj_logo.gameObject.SetActive(false);
        obj_panelCreatePlayer.SetActive(true);
    }
    public void ShowIntroduce(string _s, int _type, int _showTime)
    {
        this.gameObject.SetActive(true);
        btn_quickLogin.gameObject.SetActive(false);
        obj_logo.gameObject.SetActive(false);
        obj_panelIntroduce.SetActive(true);
        text_introduce.text = _s;
        introType = _type;
        isShowIntroduce = true;
        _time = _showTime;
    }
    //===============================================================
    public void OnClick_CreatePlayer()//创建角色按钮
    {
       
        SoundManager.instance.PlayNewAUD(1, false);
        // InputField.text is an empty string rather than null when nothing is typed.
        if (!string.IsNullOrEmpty(input_name.text))
        {
            // A typed name is sent with the saved token and the current head; an empty field does
            // nothing.
            Messager.Instance.GenerateCharacter(PlayerManager.Instance.RegInfo.token, input_name.text, 0, headIndex, OnCreatePlayerComplete);
        }
    }

    private void OnCreatePlayerComplete(Header header, string s)
    {
        if (header.code == 0)//hct判斷創建角色的回包
        {
            InitCharacterResp _resp = JsonParser.ToObject<InitCharacterResp>(s);
            Debug.Log(string.Empty + _resp.data);

            DateTimeUtils.instance.initDefaultDateTime(header.time);

            // Reports userId, the fixed server label and the new nickname to the SDK.
            CommnSdk.instance.setTDAccount(userId);
            CommnSdk.instance.setTDGameSever("恋爱进行时");
            CommnSdk.instance.setTDNickName(_resp.data.nickname);

            // The server's character data becomes the local info, with money set to 100, before
            // InitNewPlayerData and ChangePlayerInfo send the starting state back.
            PlayerManager.Instance.SelfInfo = _resp.data;
            PlayerManager.Instance.SelfInfo.money = 100;
            PlayerManager.Instance.InitNewPlayerData();
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnUpdateNewPlayerDataComplete);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }
    private void OnUpdateNewPlayerDataComplete(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp _resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            // Only a data value of 0 closes the create panel and starts progress at 0; any other
            // value leaves the panel open and shows no warning.
            if (_resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                obj_panelCreatePlayer.SetActive(false);

                Main.instance.SetGameMainProgress(0);
            }
            
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }




    private void SetPlayerInfo(InitCharacterResp _resp)//hct   初始化角色信息
    {
        PlayerManager.Instance.SelfInfo = _resp.data;
        // The saved game state arrives as a JSON string inside the character data and is parsed
        // separately into playerData.
        PlayerManager.Instance.playerData = JsonParser.ToObject<PlayerData>(_resp.data.playerData);

        isLogined = true;
        Main.instance.addLoginAutoTiLi(-1);

        // A setting of "1" turns sound on; any other value turns it off.
        if (PlayerManager.Instance.playerData.playerSet.Equals("1"))
        {
            SoundManager.instance.setSoundOn();
        }
        else
        {
            SoundManager.instance.setSoundOff();
        }
        // The top bar is refreshed last, after SelfInfo and playerData are both set.
        Main.instance.UpdateTopBar();
    }

    /// <summary>
    /// Builds a full player locally without the server: new player data, progress 10000 on both the
    /// player and Main, sound on, sign data, four bag items, and unlocked videos, photo lists,
    /// tasks and phone entries.
    /// </summary>
    private void Debug_SetPlayerInfo()
    {
        Debug.Log("調用假數據=====");
        PlayerManager.Instance.InitNewPlayerData();
        PlayerManager.Instance.SelfInfo.level = 0;
        PlayerManager.Instance.SelfInfo.money = 0;
        PlayerManager.Instance.playerData.gameProgress = Alert.COMM_INT_10000;
        Main.instance.gameMainProgress = Alert.COMM_INT_10000;
        PlayerManager.Instance.playerData.playerSet = "1";

        PlayerManager.Instance.playerData.playerSign.signID = 3;
        PlayerManager.Instance.playerData.playerSign.time = -1;
        PlayerManager.Instance.playerData.playerSign.isReceive = false;
        //打開背包獲取道具
        PlayerBagItemData _bagItemData = new PlayerBagItemData();
        _bagItemData.itemID = Alert.STORE_ITEM_9001;
        _bagItemData.itemNum = Alert.STORE_MONEY_VALUE_10;
        PlayerManager.Instance.playerData.playerBag.Add(_bagItemData);

        _bagItemData = new PlayerBagItemData();
        _bagItemData.itemID = Alert.STORE_ITEM_9000;
        _bagItemData.itemNum = Alert.STORE_MONEY_VALUE_5;
        PlayerManager.Instance.playerData.playerBag.Add(_bagItemData);

        _bagItemData = new PlayerBagItemData();
        _bagItemData.itemID = Alert.STORE_ITEM_9010;
        _bagItemData.itemNum = Alert.STORE_ITEM_NUM_12;
        PlayerManager.Instance.playerData.playerBag.Add(_bagItemData);

        _bagItemData = new PlayerBagItemData();
        _bagItemData.itemID = Alert.STORE_ITEM_9011;
        _bagItemData.itemNum = Alert.STORE_MONEY_VALUE_10;
        PlayerManager.Instance.playerData.playerBag.Add(_bagItemData);

        //17个视频解锁
        for (int i = 0; i < 17; i++)
        {
            // LevelData0 must hold at least 17 entries; each is marked played for girl 0, as the
            // next two loops do for girls 1 and 2 with 15 and 14 entries.
            PlayerVideoItemData _curPlayerVideoItemData = new PlayerVideoItemData();
            _curPlayerVideoItemData.videoName = GameInfoManager.LevelData0[i].video;
            _curPlayerVideoItemData.girlID = 0;
            _curPlayerVideoItemData.isPlayed = true;
            _curPlayerVideoItemData.State = Alert.LOAD_VIDEO_INIT_2;
            PlayerManager.Instance.playerData.playerVideo.Add(_curPlayerVideoItemData);
        }

        //15个视频解锁
        for (int i = 0; i < 15; i++)
        {
            PlayerVideoItemData _curPlayerVideoItemData = new PlayerVideoItemData();
            _curPlayerVideoItemData.videoName = GameInfoManager.LevelData1[i].video;
            _curPlayerVideoItemData.girlID = 1;
            _curPlayerVideoItemData.isPlayed = true;
            _curPlayerVideoItemData.State = Alert.LOAD_VIDEO_INIT_2;
            PlayerManager.Instance.playerData.playerVideo.Add(_curPlayerVideoItemData);
        }

        //14个视频解锁
        for (int i = 0; i < 14; i++)
        {
            PlayerVideoItemData _curPlayerVideoItemData = new PlayerVideoItemData();
            _curPlayerVideoItemData.videoName = GameInfoManager.LevelData2[i].video;
            _curPlayerVideoItemData.girlID = 2;
            _curPlayerVideoItemData.isPlayed = true;
            _curPlayerVideoItemData.State = Alert.LOAD_VIDEO_INIT_2;
            PlayerManager.Instance.playerData.playerVideo.Add(_curPlayerVideoItemData);
        }


        //女孩图鉴开启||关闭
        for (int i = 0; i < 10; i++)
        {
            // Reads the first 10 entries of PhotoListData, which must hold at least that many.
            PlayerPhotoListData _curPhotoList = new PlayerPhotoListData();
            _curPhotoList.photoListID = GameInfoManager.PhotoListData[i].id;

            _curPhotoList.photoData = new System.Collections.Generic.List<PlayerPhotoData>();

            // Only the photo at Alert.PHOTO_INDEX_0 in each list starts unlocked; the rest start
            // locked.
            for (int j = 0; j < GameInfoManager.PhotoListData[i].photoList.Count; j++)
            {
                PlayerPhotoData _curData = new PlayerPhotoData();
                _curData.photoID = GameInfoManager.PhotoListData[i].photoList[j].id;
                if (j == Alert.PHOTO_INDEX_0)
                {
                    _curData.isUnLock = true;
                }
                else
                {
                    _curData.isUnLock = false;
                }
                _curPhotoList.photoData.Add(_curData);
            }
            PlayerManager.Instance.playerData.playerPhotoList.Add(_curPhotoList);
        }

        //任务领取
        for (int i = 0; i < Alert.INIT_TASK_SIZE_5; i++)
        {
            // Adds Alert.INIT_TASK_SIZE_5 default task entries.
            PlayerTaskData _curData = new PlayerTaskData();
            PlayerManager.Instance.playerData.playerTask.Add(_curData);
        }

        //通讯录里面，关闭锁定的内容
        for (int i = 0; i < Alert.PHOTO_SIZE_GIRL_10; i++)
        {
            PlayerPhoneData _curData = new PlayerPhoneData();

            _curData.phoneData = new System.Collections.Generic.List<int>();
            // Each of the Alert.PHOTO_SIZE_GIRL_10 phone entries gets its own list holding this
            // 9-value pattern of alternating 0 and 1.
            int[] tmpArray = new int[] { 0,1, 0,1, 0,1, 0,1, 0 };
            for (int j = 0; j < tmpArray.Length; j++)
            {
                _curData.phoneData.Add(tmpArray[j]);
            }
            PlayerManager.Instance.playerData.playerPhoneList.Add(_curData);
        }

        Main.instance.UpdateTopBar();
    }

}
