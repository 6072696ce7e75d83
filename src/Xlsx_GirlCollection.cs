/*
 * Letter-collection table; BasicData keeps one per tier. Its parallel arrays share a row index,
 * and cd is stored as text.
 */
using System;


[Serializable]
public class Xlsx_GirlCollection
{
    public int[] id;
    public int[] type;
    public int[] charm;
    public int[] knowledge;
    public int[] commerce;
    public string[] text;
    public int[] price;
    public string[] name;
    public string[] url;
    public string[] stage;
    public string[] cover;
    public string[] cd;
}
