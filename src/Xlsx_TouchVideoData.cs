/*
 * Touch video table in parallel arrays; part, cloth and girl columns sit beside the charm,
 * knowledge and commerce columns.
 */
using System;

[Serializable]
public class Xlsx_TouchVideoData
{
    public int[] id;
    public int[] charm;
    public int[] knowledge;
    public int[] commerce;
    public int[] girl;//关系等级
    public int[] part;
    public int[] cloth;
    public string[] url;//这里面的意思是地图编号
    public string[] stage;
    public string[] videoName;
}
