/*
 * Wraps a request body with a header filled from the current session.
 */
using System;
using LitJson;

//请求的信息
public class RequestGameMsg
{
    public Header header;
    public Req body;

    public RequestGameMsg()
    {
    }

    /// <summary>
    /// uid comes from PlayerManager's SelfInfo, or is 0 when there is none. time is UTC
    /// milliseconds since the Unix epoch, and code starts at -1.
    /// </summary>
    public RequestGameMsg(int cmdId, Req req)
    {
        body = req;
        header = new Header();
        header.cmd = cmdId;
        if (PlayerManager.Instance.SelfInfo != null)
            header.uid = PlayerManager.Instance.SelfInfo.id;
        else
            header.uid = 0;

        header.time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        header.version = Config.VERSION;
        header.type = 0;
        header.code = -1;
        header.desc = string.Empty;
    }
}
