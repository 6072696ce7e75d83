using System;
using UnityEngine;

/// <summary>
/// Column table read by row index; its columns mirror GuideDataItem's fields.
/// </summary>
[Serializable]
public class Xlsx_GuideData
{
    public int[] guideIndex;//探索索引
    public int[] roleIndex;//角色索引
    public string[] phoneData;//语音数据
    public string[] soundName;//文件名，对应语音文件
    public string[] url;//文件名，对应视频文件
}
