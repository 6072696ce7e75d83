/*
 * Plain record locating one video by url, stage and videoName, with id, girl and cloth ints.
 */
using UnityEngine;


public class NewIdleVideoData
{
    public int id;
    public int girl;
    public int cloth;
    public string url;

    public string stage;
    public string videoName;
}
