/*
 * SDK tool whose Pay does nothing and whose GetPrice always returns "Null".
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeSDKTool : RaldabexSDKTool {

	public FreeSDKTool()
	{
		
	}
	
	public override void Pay(int payID, long uid, OnResult or)
	{
	}
	
	public override string GetPrice(int payID)
	{
		return "Null";
	}
}
