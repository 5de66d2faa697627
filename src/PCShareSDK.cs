/*
 * Implements the share interface with logging only. Each method writes its own name to the log,
 * and the init methods also log the app id. No sharing happens, so titles, summaries, urls and
 * images are ignored.
 */
using UnityEngine;

public class PCShareSDK : IShareSDK
{
    public void InitWeixinAppId(string appId)
    {
        LogUtility.Log("InitWeixinAppId" + appId);
    }

    public void InitQQAppId(string appId)
    {
        LogUtility.Log("InitQQAppId : " + appId);
    }

    public void ShareToWeixinMessage(string title, string summary, string url)
    {
        LogUtility.Log("ShareToWeixinMessage");
    }

    public void ShareToWeixinPengyou(string title, string summary, string url)
    {
        LogUtility.Log("ShareToPengyou");
    }

    public void ShareToQQ(string title, string summary, string url, string image)
    {
        LogUtility.Log("ShareToQQ");
    }
}
