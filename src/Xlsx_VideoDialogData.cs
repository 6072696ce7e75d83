/*
 * Timed dialog rows: each text line has a float start time and a float duration.
 */
using System;

[Serializable]
public class Xlsx_VideoDialogData
{
    public int[] id;
    public string[] videoName;
    public int[] roleIndex;
    public float[] timeBegin;
    public float[] timeDuration;
    public string[] text;
}
