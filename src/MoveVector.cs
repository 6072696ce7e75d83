//击球方向和力度信息（由于瞄准方向在客户端由点击方向和瞄准线条共同计算，与服务端显示有一定区域误差）
public class MoveVector
{
    /// <summary>
    /// Integer points for the cue, its offset and the white ball; no range checks are made here.
    /// </summary>
    public NetPoint cue;
    public NetPoint spin; //杆头偏移相对坐标
    public NetPoint white;
    public int power;  //用力百分比
    public int flag;
    public int status;
    public int maxaim;
    public int maxspin;
    public int maxpower;
    public int pocketindex;
}
