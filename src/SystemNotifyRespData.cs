	/// <summary>
	/// Holds an integer nid plus name and notice strings.
	/// </summary>
	public class SystemNotifyRespData
	{
		public int nid;
		public string name;
		public string notice;
	}
