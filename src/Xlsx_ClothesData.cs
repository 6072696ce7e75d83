/*
 * Clothes table stored as parallel arrays; index i in each array describes row i.
 */
using System;


[Serializable]
public class Xlsx_ClothesData
{
    public int[] id;
    public int[] girl;
    public string[] name;
    public int[] charm;
    public int[] knowledge;
    public int[] commerce;
    public int[] money;
    public int[] diamond;
}
