	/// <summary>
	/// Holds one integer isSucceeded rather than a boolean.
	/// </summary>
	public class GetApplePayData
	{
		public int isSucceeded;
	}
