/*
 * Holds a request's done and error state, body bytes and headers; cookie is static.
 */
using UnityEngine;
using System.Collections.Generic;

public class Net {
	public static string cookie;
	public bool isDone;
	public bool isError;
	public string error;
	public byte[] data;
	public Dictionary<string, string> headers;
}
