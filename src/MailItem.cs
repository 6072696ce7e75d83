/// <summary>
/// Mail record; senduid is a string here while receiveuid is a long.
/// </summary>
public class MailItem
{
	public long mid;
	public long receiveuid;
	public string title;
	public string content;
	public string senduid;
	public int status;              //0未读，1已读
	public int drawisget;           //是否已经领取奖励,1领取,0
	public string createtime;
	public MailItemDrawData itemDraw;
}
