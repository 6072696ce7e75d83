/*
 * Part-time job table in parallel arrays; photoID holds text, while id holds integers.
 */
using System;


[Serializable]
public class Xlsx_JobData
{
    public int[] id;
    public string[] title;
    public int[] gold;
    public int[] num;
    public string[] icon;
    public int[] gameType;
    public int[] addMoney;
    public int[] promotion;
    public string[] photoID;
}
