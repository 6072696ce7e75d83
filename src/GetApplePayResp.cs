	/// <summary>
	/// Resp subclass wrapping one GetApplePayData result.
	/// </summary>
	public class GetApplePayResp : Resp
	{
		public GetApplePayData data;
	}
