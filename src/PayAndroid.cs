/*
 * Bridges purchase, login and exit requests to the Android activity. A lazily created singleton
 * fetches UnityPlayer.currentActivity once. Each request logs, then calls the Java method of the
 * given name on that activity, and does nothing on other platforms.
 */
using System.Security.Cryptography;
using UnityEngine;

public class PayAndroid
{
    private AndroidJavaObject javaObject;
    private AndroidJavaClass javaClass;

    private PayAndroid()
    {
        // On other platforms both Java handles stay null; every public call checks the platform
        // before using them.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        // Any failure while fetching the activity is swallowed, so construction itself never
        // throws.
        try
        {
            javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch
        {
        }
    }

    /// <summary>
    /// volatile makes sure that other threads see a fully constructed instance.
    /// </summary>
    private static volatile PayAndroid _instance = null;

    private static readonly object lockHelper = new object();

    /// <summary>
    /// Double-checked locking means the lock is taken only while the instance is still null, and
    /// only one instance is ever built.
    /// </summary>
    public static PayAndroid getInstance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                    _instance = new PayAndroid();
            }
        }
        return _instance;
    }

    public void Login()
    {
        Debug.Log("请求自动登录");
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        javaObject.Call("Login");
    }

    public void Logout()
    {
        Debug.Log("请求登出");
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        javaObject.Call("Logout");
    }


    public void GameExit()
    {
        Debug.Log("请求退出游戏");
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        javaObject.Call("ExitGame");
    }

    public void BuyProduct(string productId, int num, int price, string goodsName, string goodsDesc)
    {
        Debug.Log("购买道具:" + productId);
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        // The argument order must match the Java BuyProduct signature: id, quantity, price, name,
        // description.
        javaObject.Call("BuyProduct", productId, num, price, goodsName,goodsDesc);
    }


    /// <summary>
    /// Delivers func with arg to AndroidPayObject as if it came from native code. It does nothing
    /// when that object does not exist, and nothing when no receiver has the method.
    /// </summary>
    private void FakieMessage(string func, string arg)
    {
        GameObject target = GameObject.Find("AndroidPayObject");
        if (target != null)
        {
            target.SendMessage(func, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
