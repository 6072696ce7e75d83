/*
 * Phone table in parallel arrays; phoneMap is stored as a string, whereas PhoneDataItem keeps its
 * map as int[].
 */
using System;


[Serializable]
public class Xlsx_PhoneData
{
    public int[] phoneIndex;
    public int[] roleIndex;
    public string[] phoneData;
    public int[] phoneType;
    public string[] phoneMap;
    public string[] soundData;
    public int[] addExp;
    public string[] url;//文件名，对应视频文件
    public string[] soundName;//文件名，对应语音文件
    public string[] phoneStage;
}
