/*
 * Queues HTTP requests on two channels, login and game, and polls them every frame from one
 * persistent component. The public helpers build a typed body, wrap game bodies in a
 * RequestGameMsg with a fixed command id, and hand them to StartGameWWW or StartLoginWWW. Those
 * create the network object and stage the request in a "new" list. Each Update merges staged
 * requests into the active list, starts the completion coroutine of every finished one, then
 * removes it. Retries come back in through AddGameNet or AddLoginNet.
 */
using UnityEngine;
using System.Collections.Generic;

public class Messager : MonoBehaviour
{
    /// <summary>
    /// Set by the static constructor, which creates a "Messager" object kept across scene loads, so
    /// callers can use Instance without placing the component in a scene.
    /// </summary>
    static public Messager Instance;

    /// <summary>
    /// Active game requests, scanned every frame; only UpdateGameMessager reads and changes it.
    /// </summary>
    static List<NetGameRequest> gameMessageList = new List<NetGameRequest>();

    /// <summary>
    /// Staging list for new game requests. Completion callbacks run inside the scan of
    /// gameMessageList, and adding to that list during foreach would throw.
    /// </summary>
    static List<NetGameRequest> gameNewList = new List<NetGameRequest>();

    /// <summary>
    /// Collects finished requests during the scan so they are removed after the loop ends, for the
    /// same reason.
    /// </summary>
    static List<NetGameRequest> gameRemoveList = new List<NetGameRequest>();

   
    /// <summary>
    /// The three login lists work exactly like the game lists.
    /// </summary>
    static List<NetGameRequest> loginMessageList = new List<NetGameRequest>();

    static List<NetGameRequest> loginNewList = new List<NetGameRequest>();

    static List<NetGameRequest> loginRemoveList = new List<NetGameRequest>();

    private float timer = 0;

    /// <summary>
    /// Runs once, before the first use of any static member, and creates the single component.
    /// </summary>
    static Messager()
    {
        if (Instance == null)
        {
            GameObject go = new GameObject("Messager");
            DontDestroyOnLoad(go);
            Instance = go.AddComponent<Messager>();
        }
    }

    public void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Login requests are processed first, so within one frame their callbacks run before game
        // callbacks.
        UpdateLoginMessager();
        UpdateGameMessager();
    }

    /// <summary>
    /// Per-frame step: merge staged requests, start EndLoginNet for each finished one, then drop
    /// those from the active list. Unfinished requests stay for the next frame.
    /// </summary>
    public void UpdateLoginMessager()
    {
        if (loginNewList.Count != 0)
        {
            foreach (NetGameRequest nr in loginNewList)
            {
                loginMessageList.Add(nr);
            }

            loginNewList.Clear();
        }

        if (loginMessageList.Count == 0) return;


        foreach (NetGameRequest nr in loginMessageList)
        {
            // StartCoroutine runs EndLoginNet up to its first yield right away, so on success the
            // callback fires here, inside the loop. A retry re-enters through AddLoginNet into
            // loginNewList and is picked up next frame.
            if (nr.net != null && nr.net.isDone)
            {
                loginRemoveList.Add(nr);
                StartCoroutine(nr.EndLoginNet()); //检查是否完成了
            }
        }
        // Removal waits until the loop ends. Remove matches by reference, so each request object
        // leaves once.
        if (loginRemoveList.Count > 0)
        {
            foreach (NetGameRequest nr in loginRemoveList)
            {
                loginMessageList.Remove(nr);
            }
            loginRemoveList.Clear();
        }
    }

    /// <summary>
    /// Same three steps as UpdateLoginMessager, using EndGameNet as the completion coroutine.
    /// </summary>
    public void UpdateGameMessager()
    {
        if (gameNewList.Count != 0)
        {
            foreach (NetGameRequest nr in gameNewList)
            {
                gameMessageList.Add(nr);
            }

            gameNewList.Clear();
        }

        if (gameMessageList.Count == 0) return;


        foreach (NetGameRequest nr in gameMessageList)
        {
            if (nr.net != null && nr.net.isDone)
            {
                gameRemoveList.Add(nr);
                // On success the callback may start new requests. They land in gameNewList and are
                // merged on the next frame.
                StartCoroutine(nr.EndGameNet()); //检查是否完成了
            }
        }
        if (gameRemoveList.Count > 0)
        {
            foreach (NetGameRequest nr in gameRemoveList)
            {
                gameMessageList.Remove(nr);
            }
            gameRemoveList.Clear();
        }
    }

    /// <summary>
    /// Retry entry point. It keeps the callbacks and retry count but replaces net with a new
    /// network object for the same msgGame.
    /// </summary>
    public void AddGameNet(NetGameRequest nr)
    {
        nr.net = NetworkFunc.GetNetGameMsg(nr.msgGame);
        gameNewList.Add(nr);
    }

    /// <summary>
    /// Login twin of AddGameNet; it rebuilds net from msgLogin.
    /// </summary>
    public void AddLoginNet(NetGameRequest nr)
    {
        nr.net = NetworkFunc.GetNetLoginMsg(nr.msgLogin);
        loginNewList.Add(nr);
    }


    /// <summary>
    /// Common path for game calls: optionally shows the loading overlay, creates the network object
    /// for msg and stages the request. The callback runs later from Update via EndGameNet, which
    /// hides the overlay on success or final failure whatever this flag was.
    /// </summary>
    public void StartGameWWW(RequestGameMsg msg, DelegateGameNetCallBack onComplete, bool isShowLoading)
    {
        if (isShowLoading)
        {
            LoadingManager.instance.ShowLoading();
        }

        NetGameRequest nr = new NetGameRequest();
        nr.net = NetworkFunc.GetNetGameMsg(msg);
        nr.onCompleteGameDelegate = onComplete;

        nr.msgGame = msg;

        nr.isShowLoading = isShowLoading;
        gameNewList.Add(nr);
    }

    /// <summary>
    /// Login counterpart that takes a bare Req with no RequestGameMsg envelope, so no header is
    /// built here; its callback gets the raw response string.
    /// </summary>
    public void StartLoginWWW(Req msg, DelegateLoginNetCallBack onComplete, bool isShowLoading)
    {
        if (isShowLoading)
        {
            LoadingManager.instance.ShowLoading();
        }

        NetGameRequest nr = new NetGameRequest();
        nr.net = NetworkFunc.GetNetLoginMsg(msg);
        nr.onCompleteLoginDelegate = onComplete;

        nr.msgLogin = msg;

        nr.isShowLoading = isShowLoading;
        loginNewList.Add(nr);
    }

    /// <summary>
    /// The only game helper that passes false, so it shows no loading overlay.
    /// </summary>
    public void Heart(DelegateGameNetCallBack onComplete)
    {
        HeartReq req = new HeartReq();
        RequestGameMsg msg = new RequestGameMsg(100, req);
        StartGameWWW(msg, onComplete, false);
    }

	/// <summary>
	/// The only login-channel helper here; its callback receives the response text unparsed.
	/// </summary>
	public void NewQuickLogin(string macid, DelegateLoginNetCallBack onCopmlete)
	{
		QuickLoginReq req = new QuickLoginReq();
		req.macid = macid;
		StartLoginWWW(req, onCopmlete, true);
	}

	/// <summary>
	/// The same macid string fills username, password and macid.
	/// </summary>
	public void Register(string macid, DelegateGameNetCallBack onComplete)
    {
        RegisterReq req = new RegisterReq();
        req.username = macid;
        req.password = macid;
        req.macid = macid;
        RequestGameMsg msg = new RequestGameMsg(1000, req);
        StartGameWWW(msg, onComplete, true);
    }

    /// <summary>
    /// This and the helpers below share one pattern: build the body, wrap it with a fixed command
    /// id in RequestGameMsg, and send it with the loading overlay shown.
    /// </summary>
    public void InitCharacter(string _token, DelegateGameNetCallBack onComplete)
    {
        InitCharacterReq req = new InitCharacterReq();
        req.token = _token;
        RequestGameMsg msg = new RequestGameMsg(2000, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GenerateCharacter(string _token, string _nickname, int _sex, int _face, DelegateGameNetCallBack onComplete)
    {
        GenerateCharacterReq req = new GenerateCharacterReq();
        req.token = _token;
        req.nickname = _nickname;
        req.sex = _sex;
        req.face = _face;
        RequestGameMsg msg = new RequestGameMsg(2001, req);
        StartGameWWW(msg, onComplete, true);
    }
    /// <summary>
    /// req.uid is the argument, separate from the header uid that RequestGameMsg takes from
    /// SelfInfo.
    /// </summary>
    public void GetPlayerInfo(long uid, DelegateGameNetCallBack onComplete)
    {
        PlayerInfoReq req = new PlayerInfoReq();
        req.uid = uid;
        RequestGameMsg msg = new RequestGameMsg(2002, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void ChangePlayerInfo(PlayerInfo _info, DelegateGameNetCallBack onComplete)
    {
        // Runs before the body is built. It refreshes SelfInfo.playerData from
        // PlayerManager.playerData, so when _info is SelfInfo the data sent is current; for any
        // other object it does not change what is sent.
        PlayerManager.Instance.SelfInfo.playerData = ToolFunc.playerDataToString(PlayerManager.Instance.playerData);
        ChangePlayerInfoReq req = new ChangePlayerInfoReq();
        req.pid = _info.id;
        req.nickname = _info.nickname;
        // sex is always sent as 0, whatever _info holds.
        req.sex = 0;
        req.face = _info.face;
        req.data = _info.playerData;
        req.money = _info.money;
        req.level = _info.level;
        RequestGameMsg msg = new RequestGameMsg(2003, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetRedPoint(DelegateGameNetCallBack onComplete)
    {
        RedPointReq req = new RedPointReq();
        RequestGameMsg msg = new RequestGameMsg(2005, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetAllAchievements(DelegateGameNetCallBack onComplete)
    {
        AchievementsListReq req = new AchievementsListReq();
        RequestGameMsg msg = new RequestGameMsg(2004, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetAllTaskInfo(DelegateGameNetCallBack onComplete)
    {
        TaskInfoReq req = new TaskInfoReq();
        RequestGameMsg msg = new RequestGameMsg(3600, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetPlayerTaskInfo(DelegateGameNetCallBack onComplete)
    {
        PlayerTaskInfoReq req = new PlayerTaskInfoReq();
        RequestGameMsg msg = new RequestGameMsg(3601, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetMissionComplete(long _id, DelegateGameNetCallBack onComplete)
    {
        MissionCompleteReq req = new MissionCompleteReq();
        req.id = _id;
        RequestGameMsg msg = new RequestGameMsg(3602, req);
        StartGameWWW(msg, onComplete, true);
    }

    /// <summary>
    /// The package type travels in the shoptype field of GetPackageContentReq.
    /// </summary>
    public void GetPackageType(int packagetype, DelegateGameNetCallBack onComplete)
    {
        GetPackageContentReq req = new GetPackageContentReq();
        req.shoptype = packagetype;
        RequestGameMsg msg = new RequestGameMsg(3700, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetShopType(int shoptype, DelegateGameNetCallBack onComplete)
    {
        GetShopContentReq req = new GetShopContentReq();
        req.shoptype = shoptype;
        RequestGameMsg msg = new RequestGameMsg(4000, req);
        StartGameWWW(msg, onComplete, true);
    }

	public void GetChargeInfo(DelegateGameNetCallBack onComplete)
	{
		GetChargeInfoReq req = new GetChargeInfoReq();
		RequestGameMsg msg = new RequestGameMsg(4001, req);
		StartGameWWW(msg, onComplete, true);
	}

    public void BuyGoods(int shopid, int itemid, DelegateGameNetCallBack onComplete)
    {
        BuyGoodsReq req = new BuyGoodsReq();
        req.shopid = shopid;
        req.itemid = itemid;
        RequestGameMsg msg = new RequestGameMsg(4002, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void UseGoods(long _gid, int _itemID, DelegateGameNetCallBack onComplete)
    {
        UseGoodsReq req = new UseGoodsReq();
        req.gid = _gid;
        req.itemid = _itemID;
        RequestGameMsg msg = new RequestGameMsg(4003, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void CheckGoods(DelegateGameNetCallBack onComplete)
    {
        CheckGoodsReq req = new CheckGoodsReq();
        RequestGameMsg msg = new RequestGameMsg(4004, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void Charge(int rechargeid, DelegateGameNetCallBack onComplete)
    {
        ChargeReq req = new ChargeReq();
        req.rechargeid = rechargeid;
        RequestGameMsg msg = new RequestGameMsg(4005, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void CueStarUp(long _gid, DelegateGameNetCallBack onComplete)
    {
        CueStarUpReq req = new CueStarUpReq();
        req.gid = _gid;
        RequestGameMsg msg = new RequestGameMsg(4006, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void CueGradeUp(long _gid, DelegateGameNetCallBack onComplete)
    {
        CueGradeUpReq req = new CueGradeUpReq();
        req.gid = _gid;
        RequestGameMsg msg = new RequestGameMsg(4008, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetAllItems(DelegateGameNetCallBack onComplete)
    {
        GetAllItemsReq req = new GetAllItemsReq();
        RequestGameMsg msg = new RequestGameMsg(4007, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetDailyReward(DelegateGameNetCallBack onComplete)
    {
        DailyRewardReq req = new DailyRewardReq();
        RequestGameMsg msg = new RequestGameMsg(4103, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetWeekLoginReward(DelegateGameNetCallBack onComplete)
    {
        GetWeekLoginRewardReq req = new GetWeekLoginRewardReq();
        RequestGameMsg msg = new RequestGameMsg(4104, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetTotalLoginReward(int _day, DelegateGameNetCallBack onComplete)
    {
        GetTotalLoginRewardReq req = new GetTotalLoginRewardReq();
        req.totalLoginDays = _day;
        RequestGameMsg msg = new RequestGameMsg(4105, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetRankInfo(int type, DelegateGameNetCallBack onComplete)
    {
        RankReq req = new RankReq();
        req.type = type;
        RequestGameMsg msg = new RequestGameMsg(5000, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void SyncMail(DelegateGameNetCallBack onComplete)
    {
        SyncMailReq req = new SyncMailReq();
        RequestGameMsg msg = new RequestGameMsg(5100, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void ReadMail(long mid, DelegateGameNetCallBack onComplete)
    {
        ReadMailReq req = new ReadMailReq();
        req.mid = mid;
        RequestGameMsg msg = new RequestGameMsg(5101, req);
        StartGameWWW(msg, onComplete, true);
    }

    /// <summary>
    /// The id array is sent as given; null or empty arrays are not checked here.
    /// </summary>
    public void GetMailItem(long[] _mids, DelegateGameNetCallBack onComplete)
    {
        GetMailItemReq req = new GetMailItemReq();
        req.mids = _mids;
        RequestGameMsg msg = new RequestGameMsg(5102, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void DeleteMail(long[] _mids, DelegateGameNetCallBack onComplete)
    {
        DeleteMailReq req = new DeleteMailReq();
        req.mids = _mids;
        RequestGameMsg msg = new RequestGameMsg(5103, req);
        StartGameWWW(msg, onComplete, true);
    }

    /// <summary>
    /// Sends an empty FeedbackReq under its own command id; only that id sets it apart from
    /// Feedback.
    /// </summary>
    public void SystemNotify(DelegateGameNetCallBack onComplete)
    {
        FeedbackReq req = new FeedbackReq();
        RequestGameMsg msg = new RequestGameMsg(5200, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void Feedback(string content, DelegateGameNetCallBack onComplete)
    {
        FeedbackReq req = new FeedbackReq();
        req.content = content;
        RequestGameMsg msg = new RequestGameMsg(5201, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetActivity(DelegateGameNetCallBack onComplete)
    {
        ActivityReq req = new ActivityReq();
        RequestGameMsg msg = new RequestGameMsg(5203, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void AddFriend(long _uid, DelegateGameNetCallBack onComplete)
    {
        FriendAddReq req = new FriendAddReq();
        req.targetUid = _uid;
        RequestGameMsg msg = new RequestGameMsg(6000, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetFriendList(DelegateGameNetCallBack onComplete)
    {
        FriendListReq req = new FriendListReq();
        RequestGameMsg msg = new RequestGameMsg(6004, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void GetFriendRanking(int _type, DelegateGameNetCallBack onComplete)
    {
        FriendRankingReq req = new FriendRankingReq();
        req.type = _type;
        RequestGameMsg msg = new RequestGameMsg(6005, req);
        StartGameWWW(msg, onComplete, true);
    }

    public void FriendGiveMoney(long _uid, DelegateGameNetCallBack onComplete)
    {
        FriendGiveMoneyReq req = new FriendGiveMoneyReq();
        req.targetUid = _uid;
        RequestGameMsg msg = new RequestGameMsg(6006, req);
        StartGameWWW(msg, onComplete, true);
    }

	/// <summary>
	/// All five strings are copied into the request unchanged, and the result comes back through
	/// the game callback.
	/// </summary>
	public void GetApplePayResult(string receipt, string money, string status, string environment, string code, DelegateGameNetCallBack onComplete)
	{
		GetApplePayReq req = new GetApplePayReq();
		req.receipt = receipt;
		req.money = money;
		req.status = status;
		req.environment = environment;
		req.code = code;
		RequestGameMsg msg = new RequestGameMsg(7000, req);
		StartGameWWW(msg, onComplete, true);
	}
}
