/// <summary>
/// PP登陆
/// </summary>
public class PPLoginReq :Req {

	/// <summary>
	/// This is the single credential sent for this login route; no other account fields are
	/// included.
	/// </summary>
	public string tokenKey;

}
