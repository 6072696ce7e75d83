/// <summary>
/// Result record of current coins, golds and exp values beside their Add increments, plus an
/// isUpgrade flag.
/// </summary>
public class WonInfo
{
	public int coins;
	public int golds;
	public int cueid;
	public string cuename;
	public int winexp;
	public int cuewinexp;
	public int expAdd;
	public int expCueAdd;
	public int coinsAdd;
	public bool isUpgrade;
	
}
