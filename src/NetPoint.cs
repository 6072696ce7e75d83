/// <summary>
/// Integer coordinate pair whose only constructor takes both values.
/// </summary>
public class NetPoint
{
    public NetPoint(int x, int y)
    {
        mXCoord = x;
        mYCoord = y;
    }
    public int mXCoord;
    public int mYCoord;
}
