/*
 * Keeps two static lists of NetGameRequest. Fill adds valid requests to ReadyPool, where
 * GetNetRequest finds the first one with a given header cmd without removing it. SwapNetRequest
 * moves a request into ListPool when it has a completion delegate. FillList adds straight to
 * ListPool, and PullOut takes from its front in first-in order, returning null when empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Pool
{
	private static List<NetGameRequest> ListPool = new List<NetGameRequest>();
	private static List<NetGameRequest> ReadyPool = new List<NetGameRequest>();

	public static void Fill(NetGameRequest netRequest)
    {    
        if(netRequest!=null&&netRequest.msgGame!=null&&netRequest.msgGame.header!=null)
        {
		    ReadyPool.Add(netRequest);
            Debug.Log("POOL add one NetRequest . count:" + ListPool.Count);
        }
	}

    public static NetGameRequest GetNetRequest(int cmd)
    {
        if(ReadyPool.Count>0)
        {
            for(int i=0;i<ReadyPool.Count;i++)
            {
                NetGameRequest tNetGameRequest = ReadyPool[i];
                if (tNetGameRequest.msgGame.header.cmd == cmd)
                {
                    return tNetGameRequest;
                }
            }
        }
        return null;
    }

    public static void SwapNetRequest(NetGameRequest netReq)
    {
        // Requests not in ReadyPool are ignored. A request without a delegate is removed from
        // ReadyPool and added to neither list.
        if(ReadyPool.Contains(netReq))
        {
            ReadyPool.Remove(netReq);
            if (netReq.onCompleteGameDelegate != null)
            {
                ListPool.Add(netReq);
            }
            else
            {
                Debug.Log("ReadyPool NetRequest not onCompleteDelegate . cmd is :" + netReq.msgGame.header.cmd);
            }
        }
    }

	public static NetGameRequest PullOut()
    {
		if (ListPool.Count > 0) {
			NetGameRequest _netRequest = ListPool [0];
			ListPool.RemoveAt (0);
			return _netRequest;
		} else {
			return null;
		}	} 

	public static void FillList(NetGameRequest netRequest)
    {
        if (netRequest != null && netRequest.msgGame != null && netRequest.msgGame.header != null)
        {
            ListPool.Add (netRequest);
        }
	}

}
