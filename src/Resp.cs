/*
 * Empty base type for response payloads, as held in ResultInfo.data.
 */
using LitJson;

public class Resp
{

}
