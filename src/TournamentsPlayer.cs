/*
 * Record of one participant: uid, points, sitid and nickname.
 */
using System;

public class TournamentsPlayer
{
    public long uid;
    public int points;
    public int sitid;
    public String nickname;
}
