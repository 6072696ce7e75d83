/// <summary>
/// Resp subclass wrapping one GetAllItemsData with its six item arrays.
/// </summary>
public class GetAllItemsResp:Resp
{
	public GetAllItemsData data;
}
