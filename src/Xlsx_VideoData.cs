/*
 * Phone video table in parallel arrays. nextName, choice and branch are strings, so any links
 * between rows are held as text.
 */
using System;


[Serializable]
public class Xlsx_VideoData
{
    public int[] id;
    public string[] nextName;
    public string[] text;
    public string[] choice;
    public string[] branch;
    public string[] dialog;
    public int[] price;//价值
    public string[] url;
    public string[] stage;//这里的意思是关系等级
    public string[] name;
    public string[] title;
    public int[] main;
}
