/*
 * Game table kept as parallel arrays with one index per row. The win, lose and draw columns each
 * have three text variants: no suffix, 2 and 3.
 */
using System;


[Serializable]
public class Xlsx_GameData
{
    public int[] id;
    public string[] name;
    public int[] stamina;
    public int[] money;
    public int[] type;
    public string[] win;
    public string[] win2;
    public string[] win3;
    public string[] lose;
    public string[] lose2;
    public string[] lose3;
    public string[] draw;
    public string[] draw2;
    public string[] draw3;
    public string[] url;
    public string[] stage;
}
