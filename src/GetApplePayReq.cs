	/// <summary>
	/// Req subclass sending receipt, money, status, environment and code, all as strings.
	/// </summary>
	public class GetApplePayReq : Req
	{
		public string receipt;
		public string money;
		public string status;
        public string environment;
        public string code;
    }
