/*
 * Shop item table in parallel arrays; its ID column is uppercase, unlike the id used by the other
 * tables.
 */
using System;


[Serializable]
public class Xlsx_ItemsData
{
    public int[] ID;
    public string[] name;
    public string[] icon;
    public int[] type;
    public string[] des;
    public int[] price;
    public int[] charm;
    public int[] knowledge;
    public int[] commerce;
    public int[] count;
    public int[] limit;
    public int[] queue;
}
