/*
 * Story video table as parallel arrays. It repeats every VideoData column and adds type, girlId,
 * item, time, cover and end.
 */
using System;


[Serializable]
public class Xlsx_StoryVideoData
{
    public int[] id;
    public string[] nextName;
    public string[] text;
    public string[] choice;
    public string[] branch;
    public string[] dialog;
    public int[] price;//价值
    public string[] url;
    public string[] stage;
    public string[] name;
    public string[] title;
    public int[] type;
    public int[] girlId;
    public int[] item;
    public int[] time;
    public string[] cover;
    public int[] main;
    public string[] end;
}
