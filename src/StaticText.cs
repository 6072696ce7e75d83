/// <summary>
/// Static text.
/// </summary>
public class StaticText
{
	//game scene
	//intro
	public static string[] INTRO_0 = new string[]{"我叫“<color=#00FF00FF>","</color>”，是一名公司职员，在公司附近的小区租了一间房子。\n今天房东告诉我，有个新的租户要来，难道是刚才那个女孩子？长得还蛮可爱的。\n我应该跟她道个歉，毕竟以后还要做邻居。"};
	/// <summary>
	/// Every field here is a public static that is not readonly, so any assignment, or a write into
	/// an array element, changes the text for all later readers.
	/// </summary>
	public static string INTRO_1 = "回到自己房间";
	//s intro
	public static string[] S_INTRO = new string[]{
		"欢迎来到《恋爱艾恩季》，我是你的向导，先让我来给你介绍一下游戏吧。",
		"这里是你和妹子的亲密度，当亲密度满了之后就可以和妹子进行互动啦！",
		"看到这个日历了吗？要想提高亲密度，全靠完成每日任务，现在请点击日历，查看任务。",
		"任务有很多种，每一个都能获得亲密度。我们先从最简单的打扫房间开始吧，女孩可是都很爱干净的。",
		"任务和工作需要完成相应的拼图，点击两块图片即可将它们交换。动作要快哦~",
		"点击这里进入相册。",
		"这里是分门别类的列出所有关于她的相册。每一个相册都代表了你们俩的一段记忆。",
		"这里保存着你们俩的每一个瞬间。",
		"要时常给女孩打电话哦，这也是提高亲密度的好机会。",
		"点击电话图标。",
		"跟女孩子打电话可要注意语气哦，不然可是会让她不高兴的。",
		"有些话不方便说，可以用微信来告诉她哦。",
		"点击输入框输入想要说的话。",
		"切记，女孩子的心思可是很难捉摸的，说话一定要谨慎。",
		"选择好了就点击发送吧。",
		"有时候女孩子不会把话直接说出来，而是发到社交平台，多关注她的朋友圈可以提高亲密度。",
		"仔细看的话，可以看出女孩的心情变化，可别忘记评论哦，这可是提高亲密度的好机会。",
		"追女孩子可是要花钱的，想赚钱就得工作，要不就说服她和你一起吃土吧！",
		"职位不分高低，工作没有贵贱，先从基层开始做起吧。",
		"你们相遇之后的故事都保存在这里面，快来看看吧~",
		"这是你们第一次见面时的情景，还记得吗？",
		"现在可以签到了，每天签到可以获得金钱和道具。",
		"点击领取今日奖励。",
		"点击背包。",
		"使用道具也会增加亲密度，我们先送她玫瑰花吧。",
		"点击使用。",
		"想要快速提升亲密度，多送礼物是关键。商城中有很多她喜欢的礼物，快来看看吧！",
		"这里的商品可是很多的哦~有空要经常来看看。"
	};
	//game task
	public static string GAME_GOTOLOOKGIRL = "去看看邻居在干什么吧！";
	public static string GAME_0 = "先把发卡还给邻居吧！";
	public static string GAME_1 = "每天要做家务来照顾伊媛哦~";
	public static string GAME_2 = "伊媛所有的美照都在相册里，现在可以查看啦！";
	public static string GAME_4 = "去给邻居打个电话吧！";
	public static string GAME_4_1 = "已经约好了帮她搬柜子，赶快去吧！";
	public static string GAME_5 = "添加掌信成功，赶紧联系一下吧！";
	public static string GAME_6 = "去看看伊媛的朋友圈吧！";
	public static string GAME_7 = "别忘了你的工作！";
	public static string GAME_8 = "现在可以打开电脑观看视频了~";
	public static string GAME_9 = "商城功能解锁！";
	public static string GAME_10 = "背包功能解锁！";
	public static string GAME_11 = "签到功能解锁！";
	//GamePlay
	public static string[] PLAYER_INFO = new string[]{"相遇第","天","/"};
	/// <summary>
	/// Eight tips, valid indices 0 to 7.
	/// </summary>
	public static string[] MAINMENU_TIPS = new string[]{
		"不要忘记帮伊媛打扫房间，女孩子都爱干净的。",
		"到吃饭时间了，快去做饭吧。",
		"你怎么又发呆，今天的工作完成了吗？",
		"妞妞想出去玩了，你带它出去吧。",
		"给伊媛打个电话吧，男孩子一定要主动！",
		"伊媛发最新的动态了，快去点个赞。",
		"有空的话就约伊媛看电影、唱歌，别在那发呆。",
		"你看到伊媛发的掌信了吗？想好怎么回复了吗？"
	};
	//tips
	public static string TIPS_BUY_OK = "购买成功！";
	public static string TIPS_NOT_ENOUGH_MONEY = "金币不足！";
	public static string TIPS_NOT_ENOUGH_MONEY_TOSHOP = "金币不足！去赚些金币吧！";
	public static string TIPS_NOT_ENOUGH_DIAMOND = "钻石不足！";
	public static string TIPS_RECHARGE_OK = "充值成功！";
	public static string TIPS_ACTIVITY_CLOSE = "活动暂未开放！";
	public static string TIPS_GIVEMONEY = "赠送成功！";
	public static string TIPS_ADDFRIEND_SUCCESS = "添加好友成功！";
	public static string TIPS_UNLOCK = "未达到解锁条件";
	public static string TIPS_USEITEM = "使用道具";
	public static string TIPS_TiliBuyCountIsEnough = "达到体力购买次数";
	public static string TIPS_StaminaBuyCountIsEnough = "达到精力购买次数";
	public static string TIPS_NEEDITEM_TITLE = "需要道具";
	public static string tutorialFinish = "恭喜您已完成教学！可以和其他玩家一决高下了！";
	public static string offlinePlayerName = "玩家一！"; 
	//work panel task panel
	public static string[] TIPS_INFO = new string[]{"每日工作次数：","剩余次数：","每次获得：","-"};
	public static string TIPS_NUM_OVER = "今日次数已用完！";
	public static string TIPS_JOB_BEFORE_OVER = "请先完成手头的工作！";
	public static string TIPS_JOB_CANNOT_UNLOCK = "你还达不到这个职位！";
	public static string TIPS_JOB_LVUP = "恭喜升职！";


	/// <summary>
	/// The fourth piece opens a yellow colour tag and the fifth closes it, so the required item
	/// name goes between them; printing one without the other leaves the tag unbalanced.
	/// </summary>
	public static string[] TASK_INFO = new string[]{"每次获得：","每日免费次数：","剩余次数：","需要道具：<color=#FFFF00FF>","</color>"};
	public static string TASK_NULL = "无";
	/// <summary>
	/// The price goes between the two pieces, inside the colour tag that the first opens and the
	/// second closes.
	/// </summary>
	public static string[] TIPS_TASK_BUY = new string[]{
		"今日次数已用完，是否花费<color=#f1b741>","</color>金币购买1次？"
	};
	/// <summary>
	/// Three pieces: the item name goes after the first and the price after the second, each inside
	/// the colour tag that the next piece closes.
	/// </summary>
	public static string[] TIPS_TASK_NEEDITEM = new string[]{
		"需要道具<color=#0fa8dc>","</color>是否花费<color=#f1b741>","</color>金币购买？"
	};
	public static string TIPS_TASK_ADDTIME_OVER = "今日可额外购买次数已用完！";
	/// <summary>
	/// The item name goes between the pieces; the second then closes its colour tag and appends a
	/// minus-one count.
	/// </summary>
	public static string[] TIPS_TASK_ToUse = new string[]{"道具<color=#0fa8dc>","</color> -1"};
	//album
	public static string[] DAY_INFO = new string[]{"第","天"};
	/// <summary>
	/// Seven numerals for indices 0 to 6; DAILY_WEEK_NAME below also has seven entries.
	/// </summary>
	public static string[] DAY_NUM = new string[]{"一","二","三","四","五","六","七"};
	/// <summary>
	/// Nine names, indices 0 to 8.
	/// </summary>
	public static string[] FRIEND_NAME = new string[]{"刘伊媛","玩家","石一川","张小飒","宋成","董采兰","张茜茜","赵可","杨洁"};
	public static string[] PUZZLE_TITLE  = new string[]{"工作","任务"};
	//tournament
	public static string tourWaitBegin = "等待比赛开始";
	public static string tourBegin = "比赛开始";
	public static string tourGameOver = "比赛结束";
	public static string WARNING_REROLL = "不同步重置！";
	//开始你的回合
	public static string yourTurn = "你的回合";
	public static string opponentTurn = "对手的回合";
	public static string playerOneTurn = "玩家一的回合";
	public static string playerTwoTurn = "玩家二的回合";
	public static string playerWin = "获胜";
	public static string[] USE_ITEM =  new string[]{"对手使用增大延长线","对手使用力量增强","对手使用增大旋转"};
	public static string BUY_AFACE = "请到商城购买！";
	public static string connectFail = "网络异常,请您重新登录";
	//hero
	public static string[] heroName = new string[]{"潘小婷","樱井惠","金赢佳","张荣文","傅哲伦","索斯顿"};
	/// <summary>
	/// Six entries, one per heroName entry in the same order, and each holds seven lines separated
	/// by newline characters.
	/// </summary>
	public static string[] heroInfo = new string[]{
		"中国\n双鱼座\nA型\n1米55\n42公斤\n中国山东\n1999.2.25",
		"日本\n狮子座\nB型\n1米65\n46公斤\n日本东京\n1996.7.29",
		"韩国\n摩羯座\nB型\n1米72\n51公斤\n韩国首尔\n1988.1.13",
		"中国\n白羊座\nO型\n1米72\n63公斤\n中国上海\n1998.4.11",
		"中国台湾\n处女座\nO型\n1米76\n69公斤\n中国台北\n1991.9.18",
		"英国\n天蝎座\nA型\n1米86\n79公斤\n英国伦敦\n1984.11.6"};
	public static string ITEM_NUM_TISP = "喇叭数量不足，请到商城购买！";
	//1v1
	public static string FINISH1V1_CHAT_AGAIN= "再来一局吧！";
	public static string FINISH1V1_CHAT_NOPLAY = "我不玩了！";
	public static string FINISH1V1_GET_EXP = "获得经验+";
	public static string FINISH1V1_GET_MONEY = "获得金币+";
	/// <summary>
	/// Eight preset chat phrases, indices 0 to 7.
	/// </summary>
	public static string[] CHAT_TEXT =new string[]{"你好，很高兴见到你！","快点吧，我等到花儿也谢了。","你的球打的太好了！",
		"英雄，给次机会上手吧。","土豪我们做朋友吧！","不会吧，这样也能进？！","7分靠技术，3分靠运气。","下次再玩吧，我要走了。"};
	//login
	public static string LOGIN_USERAGREEMENT_TEXT = "用户协议";
	public static string LOGIN_USERAGREEMENT_TISP = "请先阅读用户协议！";
	public static string LOGIN_SDK_TISP = "请先登录SDK！";
	//personal
	public static string[] PLAYER_LABLE = new string[]{"8球对战" , "8球锦标赛"};
	/// <summary>
	/// Labels ending in a full-width colon; the value is appended after each.
	/// </summary>
	public static string[] PLAYER_SET_INFO = new string[]{"昵称：","身份码："};
	//充值
	public static string[] MONEY_LABLE = new string[]{"钻石","金币"};
	public static string MONEY_WHITE = "初始化充值信息请稍后...";
	//游戏模式
	public static string[] MODE0_INFO = new string[]{"最少携带","金币","等级","解锁"};
	//商城
	public static string[] SHOP_LABLE = new string[]{"道具","礼包","金币","",""};
	public static string[] SHOP_CUE_INFO = new string[]{"力度","旋转","延长线"};
	/// <summary>
	/// The first three entries end in a plus sign, ready for an amount to be appended; the fourth
	/// is a complete phrase.
	/// </summary>
	public static string[] SHOP_ITEM_INFO = new string[]{"延长线+","旋转+","力量+","使用1次语音喇叭"};
	public static string[] SHOP_FACE_INFO = new string[]{"永久使用","普通表情","尊贵表情"};
	//背包
	public static string[] PACKAGE_ITEM_INFO = new string[]{"已拥有","个"};
	//邮件，活动
	public static string[] ACTIVITY_INFO = new string[]{"公告名称","活动名称","页面加载中。。。"};
	/// <summary>
	/// Two entries, indices 0 and 1.
	/// </summary>
	public static string[] MAIL_INFO = new string[]{"系统邮件","未知"};
	//排行榜
	public static string[] RANKING_LABLE = new string[]{"等级榜","财富榜","进球榜","赛事榜"};
	/// <summary>
	/// Parallel to RANKING_LABLE, with four entries each; every label ends in a space before its
	/// value.
	/// </summary>
	public static string[] RANKING_INFO = new string[]{"等级 ","金币 ","进球数 ","赛事积分 "};
	//成就
	public static string[] ACHIEVEMENT_LABLE = new string[]{"单人赛成就","锦标赛成就","成长成就"};
	//任务
	public static string[] MISSION_LABLE = new string[]{"每日任务","每周任务","成长任务","活动任务"};
	/// <summary>
	/// Four pieces: the first number goes inside a colour tag closed by the second piece, and the
	/// second number inside a tag closed by the third. The reward count goes before the fourth
	/// piece.
	/// </summary>
	public static string[] DAILY_TOTAL_INFO = new string[]{
		"您已累计登陆<color=#F7E201>","天</color>,累计登陆<color=#F7E201>","天</color>可获得：","个"
	}	;
	/// <summary>
	/// Index 0 is Monday and index 6 is Sunday.
	/// </summary>
	public static string[] DAILY_WEEK_NAME = new string[]
	{"星期一","星期二","星期三","星期四","星期五","星期六","星期日"};
	//好友
	public static string[] FRIEND_INFO = new string[]{"好友身份码","点击输入好友身份码"};
}
