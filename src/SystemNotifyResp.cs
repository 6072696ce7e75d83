	/// <summary>
	/// Resp subclass returning an array of SystemNotifyRespData entries.
	/// </summary>
	public class SystemNotifyResp : Resp
	{
		public SystemNotifyRespData[] data;
	}
