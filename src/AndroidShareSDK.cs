/*
 * Implements the share interface on Android by calling static Java methods through Unity's Java
 * bridge. The two init methods register an app id, and the three share methods send a title,
 * summary and link, plus an image for QQ. Each public method forwards to a helper. The helper
 * looks up the current Activity from UnityPlayer.currentActivity on every call and passes it as
 * the first Java argument, so nothing is cached between calls.
 */
using UnityEngine;

public class AndroidShareSDK : IShareSDK
{
    public void InitWeixinAppId(string appId)
    {
        CallWeixinAndroidInitAppId(appId);
    }

    public void InitQQAppId(string appId)
    {
        CallQQAndroidInitAppId(appId);
    }

    public void ShareToWeixinMessage(string title, string summary, string url)
    {
        CallWeixinAndroidSendSessionReq(title, summary, url);
    }

    public void ShareToWeixinPengyou(string title, string summary, string url)
    {
        CallWeixinAndroidSendTimelineReq(title, summary, url);
    }

    public void ShareToQQ(string title, string summary, string url, string image)
    {
        CallQQAndroidShare(title, summary, url, image);
    }

    /// <summary>
    /// Unlike the other helpers this one is public and static, so it can be called without an
    /// instance. It passes the Activity and the app id to WeixinUtil.initAppId.
    /// </summary>
    public static void CallWeixinAndroidInitAppId(string apiId)
    {
        // 获取当前Activity
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        // 调用初始化接口
        AndroidJavaClass cls_weixin = new AndroidJavaClass("com.selrazo.slither.WeixinUtil");
        cls_weixin.CallStatic("initAppId", new object[] { obj_Activity, apiId });
    }

    /// <summary>
    /// The session and timeline helpers differ only in the Java method name, sendSessionReq versus
    /// sendTimelineReq. In both, the argument order Activity, title, summary, url must match the
    /// Java signature.
    /// </summary>
    private void CallWeixinAndroidSendSessionReq(string title, string sammary, string url)
    {
        // 获取当前Activity
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass cls_weixin = new AndroidJavaClass("com.selrazo.slither.WeixinUtil");
        cls_weixin.CallStatic("sendSessionReq", new object[] { obj_Activity, title, sammary, url });
    }

    private void CallWeixinAndroidSendTimelineReq(string title, string sammary, string url)
    {
        // 获取当前Activity
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass cls_weixin = new AndroidJavaClass("com.selrazo.slither.WeixinUtil");
        cls_weixin.CallStatic("sendTimelineReq", new object[] { obj_Activity, title, sammary, url });
    }

    private void CallQQAndroidInitAppId(string apiId)
    {
        // 获取当前Activity
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        // 调用初始化接口
        AndroidJavaClass cls_qq = new AndroidJavaClass("com.selrazo.slither.QQUtil");
        cls_qq.CallStatic("initAppId", new object[] { obj_Activity, apiId });
    }

    /// <summary>
    /// Passes five arguments to QQUtil.share in the order Activity, title, summary, url, image; the
    /// local variable carries a Weixin name, but the class it loads is QQUtil.
    /// </summary>
    private void CallQQAndroidShare(string title, string summary, string url, string image)
    {
        // 获取当前Activity
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass cls_weixin = new AndroidJavaClass("com.selrazo.slither.QQUtil");
        cls_weixin.CallStatic("share", new object[] { obj_Activity, title, summary, url, image });
    }
}
