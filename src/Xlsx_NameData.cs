/*
 * Two separate name lists; nothing here requires them to have equal length.
 */
using System;


[Serializable]
public class Xlsx_NameData
{
    public string[] name0;     //男
    public string[] name1;     //女
}
