/// <summary>
/// Adds no fields to Req, so it sends only what Req carries.
/// </summary>
public class ActivityReq: Req
{
	
}
