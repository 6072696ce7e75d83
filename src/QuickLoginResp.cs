/// <summary>
/// Quick login reply with its own code, token and message fields; QuickLoginInfo repeats the token
/// and message.
/// </summary>
public class QuickLoginResp : Resp
{
    public int code ;  
	public string token ;  //游戏在九游 token

	public string msg ;  	//业务消息
}


public class QuickLoginInfo
{
	public string token ;  //游戏在九游 token
	
	public string msg ;  	//业务消息
	
}
