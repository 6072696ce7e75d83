/*
 * Idle video table in parallel arrays, with one index per row.
 */
using System;


[Serializable]
public class Xlsx_IdleVideoData
{
    public int[] id;
    public int[] girl;
    public int[] cloth;
    public string[] url;
    public string[] stage;
    public string[] videoName;
}
