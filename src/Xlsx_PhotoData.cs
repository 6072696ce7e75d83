/*
 * Photo table in parallel arrays, with an albumID column on each row.
 */
using System;


[Serializable]
public class Xlsx_PhotoData
{
    public int[] id;
    public int[] albumID;
    public string[] name;   //照片名称
    public int[] price;//价值
    public string[] url;
}
