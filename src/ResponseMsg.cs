//请求的信息
public class ResponseMsg
{
    public Header header;
    /// <summary>
    /// Unlike RequestGameMsg, the body here is kept as an unparsed string.
    /// </summary>
    public string body;
}
