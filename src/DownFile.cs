/*
 * Plain record describing one download: an index, a url, a target folder and file name, and an
 * isDown flag.
 */
using UnityEngine;

public class DownFile
{
    public int downIndex;

    public string downUrl;

    public string downFolder;
    public string downFileName;

    public bool isDown;
}
