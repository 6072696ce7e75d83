	/// <summary>
	/// Plain friend entry; times are longs and isLock is an integer, not a boolean.
	/// </summary>
	public class FriendListData
	{
		public long friend_id;
		public string friend_userid;
		public string friend_nickname;
		public int itemid;
		public int level;
		public long coins;
		public int isLock;
		public long last_present_time;
		public long systime;
		public long tableId;
	}
