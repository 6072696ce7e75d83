/*
 * Gift table as parallel arrays indexed by row. itemID, itemNum, oldPrice and newPrice are
 * strings, so any numbers in them must be parsed before use.
 */
using System;
[Serializable]
public class Xlsx_GiftData
{
    public int[] id;
    public string[] name;
    public int[] type;
    public string[] info;
    public string[] itemID;
    public string[] itemNum;
    public int[] addCoin;
    public int[] addDiamond;
    public int[] priceType;
    public string[] oldPrice;
    public string[] newPrice;
    public int[] limit;
    public string[] icon;
    public int[] charm;
    public int[] knowledge;
    public int[] commerce;
}
