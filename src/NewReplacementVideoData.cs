/*
 * Plain record locating one video by url, stage and videoName, with id, girl and cloth ints. It
 * also has begin and end int arrays for ideo and for each touch section (face, chest, hand, leg),
 * plus an allTime int.
 */
using UnityEngine;


public class NewReplacementVideoData
{
    public int id;
    public int girl;
    public int cloth;
    public string url;

    public string stage;
    public string videoName;
    public int[] ideo_begin;
    public int[] ideo_end;
    public int[] touchFace_begin;
    public int[] touchFace_end;
    public int[] touchChest_begin;
    public int[] touchChest_end;
    public int[] touchHand_begin;
    public int[] touchHand_end;
    public int[] touchLeg_begin;
    public int[] touchLeg_end;
    public int allTime;
}
