/// <summary>
/// Charge entry; rechargeNum is a float while the other counts are integers.
/// </summary>
public class GetChargeInfoRespData
{
	public int id;
	public string code;
	public string content;
	public int exchangeNum;
	public float rechargeNum;
	public int firstAwardsGolds;
	public int awardsGolds;
}
