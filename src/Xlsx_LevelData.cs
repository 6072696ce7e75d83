using System;


/// <summary>
/// Column table, one per tier; sms limits are strings, while the other limits are ints.
/// </summary>
[Serializable]
public class Xlsx_LevelData
{
    public int[] id;//ID
    public int[] girl;//关系等级
    public int[] charm;//魅力值限制
    public int[] knowledge;//知识值限制
    public int[] commerce;//商业值限制
    public int[] video;//可看视频的数量
    public string[] sms;//可回复短信数量
    public int[] album;//可查看图集数量
    public int[] collection;//可查看信件
    public int[] voice;//可查看语音
}
