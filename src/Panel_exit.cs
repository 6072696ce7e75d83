/*
 * An exit confirmation dialog. Awake publishes the instance statically, exitGame calls a static
 * exitGame method on an Android Java class, and cancel destroys the dialog.
 */
using UnityEngine;

public class Panel_exit : MonoBehaviour
{
    public static Panel_exit instance;

    void Awake()
    {
        instance = this;
    }

    //我知道退出
    public void exitGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.raldabex.love.AndroidAPI");
        jc.CallStatic("exitGame");
    }

    //我点错了
    public void cancel()
    {
        Destroy(this.gameObject);
    }
}
