/*
 * Implements the share interface on iOS by calling native functions linked into the app, bound
 * with DllImport("__Internal"). Each public method passes its arguments straight through, with no
 * Activity or other context. ShareToQQ discards the int that iOSQQShare returns.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class iOSShareSDK : IShareSDK
{
    /// <summary>
    /// Each extern is resolved by name against native code in the app binary, so names and
    /// parameter order must match the native functions.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void iOSWeixinInitAppId(string appId);

    [DllImport("__Internal")]
    private static extern void iOSWeixinSendSessionReq(string title, string summary, string url);

    [DllImport("__Internal")]
    private static extern void iOSWeixinSendTimelineReq(string title, string summary, string url);

    [DllImport("__Internal")]
    private static extern void iOSQQInitAppId(string appId);

    [DllImport("__Internal")]
    private static extern int iOSQQShare(string title, string summary, string url, string image);
    
    public void InitWeixinAppId(string appId)
    {
        iOSWeixinInitAppId(appId);
    }

    public void InitQQAppId(string appId)
    {
        iOSQQInitAppId(appId);
    }

    public void ShareToWeixinMessage(string title, string summary, string url)
    {
        iOSWeixinSendSessionReq(title, summary, url);
    }

    public void ShareToWeixinPengyou(string title, string summary, string url)
    {
        iOSWeixinSendTimelineReq(title, summary, url);
    }

    public void ShareToQQ(string title, string summary, string url, string image)
    {
        iOSQQShare(title, summary, url, image);
    }
}
