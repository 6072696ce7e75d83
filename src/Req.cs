/*
 * Empty base for request bodies, so RequestGameMsg and the login path can accept any of them.
 */
using LitJson;

public class Req
{
}
