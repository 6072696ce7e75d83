/*
 * Task table stored as parallel integer and string arrays, with one index per row.
 */
using System;


[Serializable]
public class Xlsx_TaskData
{
    public int[] id;
    public string[] title;
    public string[] icon;
    public int[] gameType;
    public int[] xueshi;
    public int[] money;
    public int[] meili;
    public int[] addgold;
    public int[] girlID;
    public int[] needTiLi;
}
