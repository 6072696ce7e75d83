/*
 * Header carries the per-message envelope. NetGameRequest tracks one request from Messager until
 * its completion coroutine runs. When the network object reports an error, the coroutine waits and
 * re-queues the same request through Messager up to three times. Otherwise it reads the response,
 * hides the loading overlay and calls the stored delegate.
 */
using System.Collections;
using LitJson;

//一次请求
public class Header
{
    public int cmd;			//就是对应协议类的cmdId数值
    public long uid;
    public long time;
    public string version;
    public int type;
    public int code;
    public string desc;
}

public class NetGameRequest
{
    public DelegateGameNetCallBack onCompleteGameDelegate;     //外面接受消息方法指针
    public DelegateLoginNetCallBack onCompleteLoginDelegate;     //外面接受消息方法指针

    public Net net;             //网络请求
    public RequestGameMsg msgGame;

    public Req msgLogin;

    public bool isShowLoading = true;

    /// <summary>
    /// Shared by both paths. The waits grow 3, 6 and 9 seconds, and the fourth failure ends
    /// retrying.
    /// </summary>
    private int retryCount = 0;

    //判断是否完成了
    public IEnumerator EndGameNet()
    {
        //出错重试
        if (net.isError)
        {
            if (retryCount < 3)
            {
                retryCount++;
                UnityEngine.Debug.Log("retry " + retryCount);
                yield return new UnityEngine.WaitForSeconds(retryCount * 3);
                // AddGameNet builds a fresh network object for msgGame, so the failed one is
                // dropped.
                Messager.Instance.AddGameNet(this);
            }
            else
            {
                LoadingManager.NoHide = false;
                LoadingManager.instance.HideLoading();
                // The caller hears of the failure as a non-zero code with the network error.
                if (onCompleteGameDelegate != null)
                {
                    Header header = new Header();
                    header.code = -1;
                    header.desc = net.error;
                    onCompleteGameDelegate(header, string.Empty);
                }
            }
        }
        else
        {
            string response = NetworkFunc.GetDataFromNet(net);
            net = null;

            LoadingManager.instance.HideLoading();
            if (onCompleteGameDelegate != null)
            {
                // The response must be a JSON object with "header" and "body" keys. The body is
                // passed on re-serialized as a JSON string for the callback to map.
                JsonData jd = JsonMapper.ToObject(response);
                Header header = JsonMapper.ToObject<Header>(jd["header"].ToJson());

                string bodyStr = jd["body"].ToJson();

                onCompleteGameDelegate(header, bodyStr);
            }
        }
    }

    //判断是否完成了
    public IEnumerator EndLoginNet()
    {
        //出错重试
        if (net.isError)
        {
            if (retryCount < 3)
            {
                retryCount++;
                UnityEngine.Debug.Log("retry " + retryCount);
                yield return new UnityEngine.WaitForSeconds(retryCount * 3);
                Messager.Instance.AddLoginNet(this);
            }
            else
            {
                // On the final login failure no callback is made; only the overlay is hidden.
                LoadingManager.NoHide = false;
                LoadingManager.instance.HideLoading();
            }
        }
        else
        {
            string response = NetworkFunc.GetDataFromNet(net);
            net = null;

            LoadingManager.instance.HideLoading();
            if (onCompleteLoginDelegate != null)
            {
                // Login callbacks get the raw response text, unparsed.
                onCompleteLoginDelegate(response);
            }
        }
    }
}
