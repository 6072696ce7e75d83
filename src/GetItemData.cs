/// <summary>
/// Plain pair of an integer itemID and an integer itemNum.
/// </summary>
public class GetItemData
{
	public int itemID;
	public int itemNum;
}
