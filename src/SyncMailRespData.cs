/// <summary>
/// Holds the maillist array of MailItem records.
/// </summary>
public class SyncMailRespData
{
	public MailItem[] maillist;
}
