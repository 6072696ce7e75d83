/*
 * Outfit-change video table in parallel arrays, with one index per row. Besides videoName, it
 * holds three string variants, suffixed 0 to 2, for ideo and for each touch part: face, chest,
 * hand and leg.
 */
using System;

[Serializable]
public class Xlsx_ReplacementVideoData
{
    public int[] id;
    public int[] girl;
    public int[] cloth;
    public string[] url;
    public string[] stage;
    public string[] videoName;
    public string[] ideo0;
    public string[] ideo1;
    public string[] ideo2;
    public string[] touchFace0;
    public string[] touchFace1;
    public string[] touchFace2;
    public string[] touchChest0;
    public string[] touchChest1;
    public string[] touchChest2;
    public string[] touchHand0;
    public string[] touchHand1;
    public string[] touchHand2;
    public string[] touchLeg0;
    public string[] touchLeg1;
    public string[] touchLeg2;
    public int[] allTime;
}
