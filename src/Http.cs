/*
 * Sends a binary POST as a coroutine and leaves the outcome in the inherited Net fields that
 * Messager polls each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Http : Net
{
    private DateTime sendTime, receiveTime;
    WWW req;
    /// <summary>
    /// Must run under StartCoroutine. isDone stays false until the reply or error arrives; after
    /// that, either data and headers are filled or isError and error are set. A non-null cookie is
    /// sent as a Cookie header, and the elapsed time is logged.
    /// </summary>
    public IEnumerator DoPost(string url, byte[] postData)
    {
        isDone = false;

        sendTime = DateTime.Now;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/octet-stream");
        headers.Add("Accept", "*/*");
        if (cookie != null)
        {
            headers.Add("Cookie", cookie);
        }
        req = new WWW(url, postData, headers);

        yield return req;
        receiveTime = DateTime.Now;
        TimeSpan span = receiveTime - sendTime;
        Debug.Log("Time Used : " + span.TotalMilliseconds);
        if (!string.IsNullOrEmpty(req.error))
        {
            isError = true;
            error = req.error;
            isDone = true;
            Debug.LogError("Error downloading: " + req.error);
        }
        else
        {
            data = req.bytes;
            this.headers = req.responseHeaders;
        }
        isDone = true;
    }

}
