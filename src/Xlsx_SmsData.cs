/*
 * Message table for one tier, as parallel arrays; smsMap is a string here, though SmsDataItem uses
 * int[].
 */
using System;
using UnityEngine;


[Serializable]
public class Xlsx_SmsData
{
    public int[] smsIndex;
    public int[] roleIndex;
    public string[] smsData;
    public int[] smsType;
    public string[] smsMap;
    public int[] picIndex;
    public int[] addExp;
    public string[] url;
    public string[] stage;
    public string[] smsStage;
}
