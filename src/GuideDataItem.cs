using UnityEngine;

/// <summary>
/// Row form of Xlsx_GuideData, with the same five fields and types.
/// </summary>
public class GuideDataItem   {
  
    public int guideIndex;//探索索引

    public int roleIndex;//角色索引

    public string phoneData;//语音数据

    public string url;//文件名，对应视频文件

    public string soundName;//文件名，对应语音文件
}
