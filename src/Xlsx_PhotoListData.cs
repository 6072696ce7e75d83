/*
 * Album list table in parallel arrays, indexed by row position.
 */
using System;

[Serializable]
public class Xlsx_PhotoListData
{
    public int[] id;
    public string[] title;  //专辑名称
    public int[] level;
    public string[] name;   //照片名称
    public string[] url;
}
