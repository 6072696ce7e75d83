using System.Collections.Generic;

public class DataInfo
{
    
}
public class NewLevelData
{
    public int id;
    public int girl;

    public int charm;
    public int knowledge;
    public int commerce;

    public int video;//是否已播放看过

    public string sms;//短信内容

    public int album;
    public int collection;
    public int voice;
    /// <summary>
    /// Defaults to false, so a new record starts unplayed.
    /// </summary>
    public bool videoIsPlayed;//视频是否已播放过
    /// <summary>
    /// Defaults to false, so a new record starts unanswered.
    /// </summary>
    public bool smsIsEnd;//短信对话是否已回复过
}
//签到数据
public class NewSignInfo
{
    public int id;
    public int day;

    public int gold;//奖励钻石
    /// <summary>
    /// Arrays are not created here, so they stay null until assigned.
    /// </summary>
    public int []items;//礼包ID值
    /// <summary>
    /// Read with items by index, so both need the same length.
    /// </summary>
    public int []count;//礼包数量
}
//礼包数据
public class NewGiftInfo
{
    public int id;
    public string name;
    public int type;
    public string info;//礼包描述
    /// <summary>
    /// itemNum is read with itemID by index.
    /// </summary>
    public int[] itemID;//物品ID
    public int[] itemNum;//物品数量
    public int addCoin;//赠送金币
    public int addDiamond;//赠送钻石
    //购买类型 ****0：金币 本地货币=soho单位->价格=gold 1：商店 本地货币qq其他->price=7元 2：广告点购买 3不可购买（表白金币转换钻石不需要购买）
    public int priceType;
    public string oldPrice;//折扣现价 0代表不显示不显示
    public string newPrice;//显示价格 女朋友或者商店7元
    public int limit;//0不限购，1为限购
    public string icon;//限时礼包时用。。。礼包显示图片

    public int charm;
    public int knowledge;
    public int commerce;
}
//道具数据
public class NewItemInfo
{
    public int id;
    public string name;
    public string icon;
    public int type;//类型 1：特效接吻（type=9） 2：时间延长器（type=10）3：答案暴露器（type=11）4大哥模式（type=12） 5：计时器（type=13）',
    public string des;//道具描述
    public int price;//花费钻石
    public int charm;//获得魅力
    public int knowledge;
    public int commerce;
    public int count;
    public int limit;//限购
    public int queue;//排队数
    /// <summary>
    /// Defaults to false until a buy is clicked.
    /// </summary>
    public bool isBuy;//是否已经点击购买
}
//任务表
public class NewJobInfo
{
    public int id;
    public string title;
    public int gold;//增加金币
    public int num;
    public string icon;
    public int gameType;//关卡类型
    public int addMoney;//跟随任务额外增加钱
    public int promotion;//剩余可领取次数
    /// <summary>
    /// Null until assigned.
    /// </summary>
    public int []photoID;//图片ID
}
//任务表
public class NewTaskInfo
{
    public int id;
    public string title;
    public string icon;
    public int gameType;//关卡类型
    public int knowledge;//知识
    public int commerce;//情商
    public int charm;//魅力
    public int addgold;//每次增加的钱
    public int girlID;//关联对象ID
    public int NeedTiLi;//任务消耗体力
}
//最新视频表
public class NewVideoInfo
{
    public int id;
    public string nextName;
    public string text;//旁白
    public string choice;//选择
    public string branch;//分支
    public string dialog;//对话
    public int price;//魅力+50,知识+50,情商+50
    public string url;//链接视频ASSETBundle/video/Soho/six/6-s-2/
    public string stage;//类型
    public string name;//剧透
    public string title;//标题
    public int main;//置顶
}
//剧情新视频表
public class NewStoryVideoInfo
{
    public int id;
    public string nextName;
    public string text;//旁白
    public string choice;//选择
    public string branch;//分支
    public string dialog;//对话
    public int price;//魅力+50,知识+50,情商+50
    public string url;//链接视频ASSETBundle/video/Soho/six/6-s-2/
    public string stage;//类型
    public string name;//剧透
    public string title;//标题
    public int type;//1:发来视频  2：要求视频  3：特殊短信
    public int girlId;
    public int item;
    public int time;//倒计时
    public string cover;//封面图
    public bool canPlay;//是否可播放
    public int main;//置顶
    public string end;//走结尾视频
}
//特殊视频对话表
public class NewVideoDialogInfo
{
    public int id;
    public string videoName;
    public int roleIndex;
    /// <summary>
    /// The line shows from timeBegin to timeBegin plus timeDuration, e.g. 2.5 and 3 end at 5.5,
    /// both in the same time unit.
    /// </summary>
    public float timeBegin;
    public float timeDuration;
    public string text;
}
//写真图片列表表
public class NewPhotoListInfo
{
    public int id;
    public string title;
    public int level;//可解锁等级
    public string name;
    public string url;//封面
    /// <summary>
    /// Not created here, so it is null until assigned.
    /// </summary>
    public List<NewPhotoInfo> photoList;
}
//写真图片表
public class NewPhotoInfo
{
    public int id;
    public int albumID;//图片集ID
    public string name;
    public int price;//0:等级足够金币购买，》0钻石购买
    public string url;//图片路径gril2/qipao.png
}
//触碰视频
public class NewTouchVideoData
{
    public int id;
    public int charm;
    public int knowledge;
    public int commerce;
    public int girl;
    public int part;
    public int cloth;
    public string url;
    public string stage;
    public string videoName;
}
