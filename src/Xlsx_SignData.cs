/*
 * Sign-in rewards per row; the items and count columns are stored as strings.
 */
using System;
[Serializable]
public class Xlsx_SignData
{
    public int[] id;
    public int[] day;
    public int[] gold;
    public string[] items;
    public string[] count;
}
