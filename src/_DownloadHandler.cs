/*
 * Gathers the callbacks for one download. OnReceive records the bytes received so far and the
 * total, then calls both listeners on every report. OnComplete passes the finished path on.
 */
using System;

/// <summary>
/// One download's state and callbacks; DownloadFile raises them.
/// </summary>
public class _DownloadHandler
{
    private Action<float> progressBack;
    private Action<int> totalLengthBack;
    private Action<string> completeBack;

    public int ContentLength { get; private set; }
    public int DownedLength { get; private set; }

    public void RegisterProgressBack(Action<float> back)
    {
        // Callbacks add up with +=, so registering the same one twice calls it twice.
        progressBack += back;
    }

    public void RegisterReceiveTotalLengthBack(Action<int> back)
    {
        totalLengthBack += back;
    }

    public void RegisterCompleteBack(Action<string> back)
    {
        completeBack += back;
    }

    public void OnReceive(int downed, int total)
    {
        DownedLength = downed;
        ContentLength = total;
        if (totalLengthBack != null)
        {
            totalLengthBack(total);
        }
        if (progressBack != null)
        {
            // Progress is a fraction: 512 of 2048 bytes gives 0.25. A total of 0 reports 1 instead
            // of dividing by zero.
            progressBack(total == 0 ? 1 : (float)downed / total);
        }
    }

    public void OnComplete(string path)
    {
        if (completeBack != null)
        {
            completeBack(path);
        }
    }
}
