/// <summary>
/// Callback signatures for network responses; game callbacks also receive a Header.
/// </summary>
public delegate void DelegateGameNetCallBack(Header header, string resp);

public delegate void DelegateLoginNetCallBack(string resp);
