/// <summary>
/// Plain holder for an orderid string, an integer status and integer roleGolds.
/// </summary>
public class ChargeRespData
{
	public string orderid;
	public int status;
	public int roleGolds;
}
