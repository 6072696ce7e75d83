/*
 * Data record pairing a user id with message text.
 */
using LitJson;
public class Message
{
    public long uid;
    public string msg;
}
