/*
 * Bridges game code to Android native calls and to TalkingData analytics through one scene object,
 * which Awake stores in a static instance. A payment starts in StartPay, which stores the item id
 * and price, asks the Android class to pay and records a charge request. BuySuccess later reuses
 * the order id and item id from that request. The account calls such as setTDLevel need
 * setTDAccount to have run first, because they use the account it stores. Progress counters kept
 * in PlayerPrefs are attached to any event that arrives without parameters.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

using System.Collections.Generic;
using UnityEngine.EventSystems;

using DG.Tweening;

public class CommnSdk : MonoBehaviour{

	/// <summary>
	/// OnTDEvent compares actionId against these names to decide whether an event is reported every
	/// time or only once per user.
	/// </summary>
	public static readonly string EVENT_FIRST_AX = "第一次购买的道具是爱心早餐";
	public static readonly string EVENT_BUY_ID = "计费点购买次数";
	public static readonly string EVENT_HOME_TEQUAN = "主界面购买特权礼包";
	public static readonly string EVENT_SHOP_TEQUAN = "商城购买特权礼包";
	public static readonly string EVENT_FIRST_BUY_ITEM = "首次买的道具";
	public static readonly string EVENT_FIRST_DO_TASK = "首次点击的任务";
	public static readonly string EVENT_TOTAL_TASK = "当前关卡";
	/// <summary>
	/// Suffixes appended to userIds to build PlayerPrefs keys that mark a one-time event as already
	/// sent.
	/// </summary>
	public static readonly string FIRST_BUY_ITME = "firstBuyItem";
	public static readonly string FIRST_BUY_HOME = "firstBuyHome";
	public static readonly string FIRST_BUY_SHOP = "firstBuyShop";
	public static readonly string FIRST_DO_TASK = "firstDoTask";


	private string channlType = "google";
	private string talkdataId = "YOUR_TALKINGDATA_APP_ID";

	/// <summary>
	/// Set in Awake, so it holds the most recently awoken component and is null before any Awake
	/// has run.
	/// </summary>
	public static CommnSdk instance;

	/// <summary>
	/// Filled by StartPay and read by BuySuccess, so BuySuccess reports the item from the latest
	/// StartPay.
	/// </summary>
	private string buyId;
	private string pInfo;
	private double pPrice;

	private TDGAAccount account;
	/// <summary>
	/// Order id of the latest charge request. A second StartPay before success overwrites it, and
	/// OnTDChargeSuccess then reports only the newer id.
	/// </summary>
	private string orderIds;

	public string userIds;

	private static Dictionary<String, int> fw;

	void Awake(){
		instance = this;
	}
   // 去登录
	public void StartLogin(){
		AndroidJavaClass classad = new AndroidJavaClass("com.raldabex.love.AndroidAPI");
		// The Android side receives this GameObject's name and the method name setUserId, so the
		// login result comes back as a message to setUserId.
		classad.CallStatic("startLogin",gameObject.name,"setUserId");
	}


	public void setUserId(string id){
		Panel_Login.instance.setUserId(id);
	}
	//talkingdata
	public void setTalkDataId(string infos){
		// Expects at least two '#'-separated parts, the id first and the channel second; a string
		// without '#' throws IndexOutOfRangeException at index 1.
		string[] infosLis = infos.Split ('#');
		talkdataId = infosLis [0];
		channlType = infosLis [1];

		TalkingDataGA.OnStart(talkdataId,channlType);
	}

	// 购买
	public void StartPay(string objname,string methed,string id,string info,string price){
		
		buyId = id;
		pInfo = info;
		// Double.Parse throws on a non-numeric price before the Android call is made, and in that
		// case buyId and pInfo have already been updated.
		pPrice = Double.Parse (price);
		AndroidJavaClass classad = new AndroidJavaClass("com.raldabex.love.AndroidAPI");
		classad.CallStatic("startPay",objname,methed,id,info,price);

		string now = DateTime.Now.ToString("yyyyMMddHHmmss");
		// The order id is the local time as yyyyMMddHHmmss digits followed by userIds and buyId.
		// For example, time digits T with user "42" and id "2" give T + "422". The virtual amount
		// passed with it comes from getPurchId.
		string curTime = now + userIds + buyId;
		///这个是计费点购买数
		OnTDChargeRequest(curTime,pInfo,pPrice,getPurchId(buyId),channlType);
	}

	//购买成功
	public void BuySuccess(){
		// Relies on an earlier StartPay in the same session, because it reuses orderIds and buyId
		// from that call.
		OnTDChargeSuccess();
		Dictionary<string ,object> parmet = new Dictionary<string, object>();
		parmet.Add("buy_id",buyId);
		OnTDEvent(EVENT_BUY_ID,parmet);
	}
	// 角色信息数据
	public void setPlayerInfo(PlayerManager player){
		// The numeric fields are concatenated with "" so that each argument reaches Java as a
		// string.
		string id = player.RuleId+"";
		string userId = player.SelfInfo.id+"";
		string nickname = player.SelfInfo.nickname;
		string money = player.SelfInfo.money+"";
		string level = player.SelfInfo.level+"";

		AndroidJavaClass classad = new AndroidJavaClass("com.raldabex.love.AndroidAPI");
		classad.CallStatic("playerInfo",id,userId,nickname,money,level);
	}

	public void hideSplash(){
		AndroidJavaClass classad = new AndroidJavaClass("com.raldabex.love.AndroidAPI");
		classad.CallStatic("hideSplash");
	}

	public void setProcess(int process){
		AndroidJavaClass classad = new AndroidJavaClass("com.raldabex.love.AndroidAPI");
		classad.CallStatic("setProcess",process);
	}
	public void setPlayerProcess(int index){
		int girl0_pro = 0;
		int girl1_pro = 0;
		int girl2_pro = 0;
		// Only indices 0 to 2 increment a stored counter; any other index still sends the event,
		// with the counters unchanged.
		if (index == 0) {
			girl0_pro = PlayerPrefs.GetInt("girl0_pro", 0);
			girl0_pro = girl0_pro + 1;
			PlayerPrefs.SetInt("girl0_pro", girl0_pro);
		} else if (index == 1) {
			girl1_pro = PlayerPrefs.GetInt("girl1_pro", 0); 
			girl1_pro = girl1_pro + 1;
			PlayerPrefs.SetInt("girl1_pro", girl1_pro);
		} else if (index == 2) {
			girl2_pro = PlayerPrefs.GetInt ("girl2_pro", 0); 
			girl2_pro = girl2_pro + 1;
			PlayerPrefs.SetInt ("girl2_pro", girl2_pro);
		}

		// Passing null makes OnTDEvent attach the current progress string as the "process"
		// parameter.
		OnTDEvent (EVENT_TOTAL_TASK, null);
	}
	public string getPlayerProcess(){
		int girl0_pro = PlayerPrefs.GetInt("girl0_pro", 0);
		int girl1_pro = PlayerPrefs.GetInt("girl1_pro", 0);
		int girl2_pro = PlayerPrefs.GetInt ("girl2_pro", 0);
		Debug.Log ("当前关卡："+girl0_pro+":"+girl1_pro+":"+girl2_pro);
		// Joins the three counters with ':', giving for example "3:0:1"; a counter that was never
		// set reads as 0.
		return girl0_pro+":"+girl1_pro+":"+girl2_pro;
	}
	public void initTalkData(){
		// This initial value is replaced by the Android call's return value before it is used.
		string talkDataInfo = talkdataId+"#"+channlType;
		AndroidJavaClass classad = new AndroidJavaClass("com.raldabex.love.AndroidAPI");
		talkDataInfo = classad.CallStatic<string>("initTalkData");
		setTalkDataId(talkDataInfo);

	}
//	初始化td账户
	public void setTDAccount(string userId){
		userIds = userId;
		// Keeps the returned account for setTDLevel, setTDGameSever and setTDNickName; until this
		// runs, account is null.
		account= TDGAAccount.SetAccount(userId);	
	}
//	设置账户类型
	public void setTDAccountType(AccountType type){
	}
//	设置当前等级
	public void setTDLevel(int level){
		account.SetLevel(level);
	}
	public void setTDGameSever(string gameserver){
		account.SetGameServer(gameserver);
	}
	public void setTDNickName(string name){
		account.SetAccountName(name);
	}
	/// <summary>
	/// 计费点请求.
	/// </summary>
	/// <param name="orderId">订单ID</param>
	/// <param name="iapId">计费点ID</param>
	/// <param name="currencyAmount">充值金额</param>
	/// <param name="virtualCurrencyAmount">计费点获得钻石数</param>
	/// <param name="paymentType">充值渠道</param>
	/// 
	public  void OnTDChargeRequest(string orderId, string iapId, double currencyAmount, double virtualCurrencyAmount, string paymentType)
	{
		orderIds = orderId;
		// The currency type is fixed to "CH" for every charge request.
		TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, "CH", virtualCurrencyAmount, paymentType);
	}

	public void OnTDChargeSuccess()
	{
		TDGAVirtualCurrency.OnChargeSuccess(orderIds);
	}
	/// <summary>
	/// 奖励.
	/// </summary>
	/// <param name="currencyAmount">奖励金额</param>
	/// <param name="reason">奖励原因.</param>
	/// 
	public void OnTDReward(double currencyAmount, string reason)
	{
		TDGAVirtualCurrency.OnReward(currencyAmount, reason);
	}
	/// <summary>
	///Rs the purchase.
	/// </summary>
	/// <param name="item">道具名称.</param>
	/// <param name="itemNumber">购买数量.</param>
	/// <param name="priceInVirtualCurrency">虚拟币价值.</param>
	public void OnTDPurchase(string item, int itemNumber, double priceInVirtualCurrency)
	{
		TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
	}
	/// <summary>
	/// RS the use.
	/// </summary>
	/// <param name="item">道具名称</param>
	/// <param name="itemNumber">使用数量</param>
	public void OnTDUse(string item, int itemNumber)
	{
		TDGAItem.OnUse(item, itemNumber);
	}
	/// <summary>
	/// RS the begin.
	/// </summary>
	/// <param name="missionId">Mission identifier.</param>
	public void OnTDBegin(string missionId)
	{
		TDGAMission.OnBegin(missionId);
	}
	/// <summary>
	/// RS the completed.
	/// </summary>
	/// <param name="missionId">Mission identifier.</param>
	public void OnTDCompleted(string missionId)
	{
		TDGAMission.OnCompleted(missionId);
	}
	/// <summary>
	/// RS the failed.
	/// </summary>
	/// <param name="missionId">Mission identifier.</param>
	/// <param name="cause">Cause.</param>
	public void OnTDFailed(string missionId, string cause)
	{
		TDGAMission.OnFailed(missionId, cause);

	}
	/// <summary>
	/// RS the event.
	/// </summary>
	/// <param name="actionId">Action identifier.</param>
	/// <param name="parameters">Parameters.</param>
	public void OnTDEvent(string actionId, Dictionary<string, object> parameters)
	{

		// A null dictionary is replaced by one that holds only the progress string under
		// "process"; a dictionary supplied by the caller gets no progress added.
		if (parameters == null){
			parameters  = new Dictionary<string, object>();
			parameters.Add ("process", getPlayerProcess());
		}

		if (actionId == EVENT_FIRST_AX) {
			TalkingDataGA.OnEvent (actionId, parameters);
		} else if (actionId == EVENT_HOME_TEQUAN) {
			// For one-time events the flag key is userIds plus a suffix, and the default of -1
			// means the event has not been sent. The flag is set to 1 after every call, so later
			// calls for the same user are skipped.
			int homeID = PlayerPrefs.GetInt (userIds + FIRST_BUY_HOME, -1);
			if (homeID < 0) {
				TalkingDataGA.OnEvent (actionId, parameters);
			}
			PlayerPrefs.SetInt (userIds + FIRST_BUY_HOME, 1);
		} else if (actionId == EVENT_SHOP_TEQUAN) {
			int shopID = PlayerPrefs.GetInt (userIds + FIRST_BUY_SHOP, -1);
			if (shopID < 0) {
				TalkingDataGA.OnEvent (actionId, parameters);
			}
			PlayerPrefs.SetInt (userIds + FIRST_BUY_SHOP, 1);
		} else if (actionId == EVENT_FIRST_BUY_ITEM) {

			TalkingDataGA.OnEvent (actionId, parameters);
		} else if (actionId == EVENT_FIRST_DO_TASK) {
			int firsttask = PlayerPrefs.GetInt (userIds + FIRST_DO_TASK, -1);
			if(firsttask<0){
				TalkingDataGA.OnEvent (actionId, parameters);
			}
			PlayerPrefs.SetInt (userIds + FIRST_DO_TASK, 1);
		} else {
			TalkingDataGA.OnEvent (actionId, parameters);
		}
	}
	/// <summary>
	/// Gets the purch identifier.
	/// </summary>
	/// <returns>The purch identifier.</returns>
	/// <param name="id">Identifier.</param>
	public int getPurchId(string id){
		// Ids outside "0" to "4" fall back to 1. For example, "3" returns 1280 and "9" returns 1.
		int reval = 1;
		switch (id){
		case "0":
			reval = 60;
			break;
		case "1":
			reval = 120;
			break;
		case "2":
			reval = 300;
			break;
		case "3":
			reval = 1280;
			break;
		case "4":
			reval = 6480;
			break;
		}
		return reval;
	}

}
public enum AccountType{
	REGISTERED,//正式玩家
	GUEST,//游客
	OTHER //其他
}
