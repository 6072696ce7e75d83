/// <summary>
/// Pair of values set once through the constructor; both fields stay public and writable
/// afterwards.
/// </summary>
public class InputBall
{
     public InputBall(int ball,int pocketIndex)
    {
        this.ball = ball;
        this.pocketIndex = pocketIndex;
    }
    public int ball;  //1-15小球 16母球
    public int pocketIndex;  //桌型洞的标号
}
