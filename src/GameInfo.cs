/*
 * Field-only record for one game rule entry. LitJson can map JSON keys to these public fields by
 * name.
 */
using System;
using LitJson;

public class GameInfo
{
    public int ruleid;
    public int gametype;
    public int entryfee;
    public int winaward;
    public String wincuename;
    public String ruleInfo;
    public int openlevel;
    public int goldlimit;
    public String description;
    public int size;
}
