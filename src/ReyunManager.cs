/*
 * Starts an SDK in Start and forwards account login and register ids to it. The SDK object is
 * always the Android implementation. Calls made before Start has run are dropped by the null
 * checks.
 */
using UnityEngine;
using Reyun;

public class ReyunManager : SingletonMonoBehavior<ReyunManager> {
    private IReyunSDK reyunSDK;

    void Start()
    {
        Init();
    }

    void Init()
    {
        reyunSDK = new AndroidReyunSDK();
        // 初始化
        reyunSDK.Init("YOUR_REYUN_APP_KEY", string.Empty);        
    }
    public void SendAccountLogin(string accountId)
    {
        if (reyunSDK != null)
        {
            reyunSDK.Login(accountId);
        }
    }

    public void SendAccountRegister(string accountId)
    {
        if (reyunSDK != null)
        {
            reyunSDK.Register(accountId);
        }
    }
}
