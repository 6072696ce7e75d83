/// <summary>
/// Called back with the result of a payment.
/// </summary>
public delegate void OnResult(int result);

/// <summary>
/// A payment channel: starts a payment and tells the price of a pay point.
/// </summary>
public abstract class RaldabexSDKTool
{
    public abstract void Pay(int payID, long uid, OnResult or);

    public abstract string GetPrice(int payID);
}
