/*
 * Simulates the IIMSDK voice and chat interface by logging each operation and answering callbacks
 * at once with fixed data. Init always returns 0. Login stores both delegates in inherited fields,
 * then reports success with code 1000 and a channel list holding only the requested channel.
 * LoginChannel and GetLocation also call back synchronously. Logout, recording, playback, sending
 * and listener registration only log and never invoke the delegates they receive.
 */
using Base;
using UnityEngine;

public class SimulationIMSDK : IIMSDK {

    public SimulationIMSDK()
    {
        
    }

    public override int Init()
    {
        LogUtility.Log("初始化成功...");
        return 0;
    }

    public override void Login(string nick, string user, string channel, IMSDKLoginDelegate cb1, IMSDKChannelLoginDelegate cb2)
    {
        accountLoginCallBack = cb1;
        channelLoginCallback = cb2;

        LogUtility.Log("登陆成功...");

        if (accountLoginCallBack!=null)
        {
            accountLoginCallBack(true, 1000);
        }

        if (channelLoginCallback!=null)
        {
            channelLoginCallback(new string[]{channel});
        }
    }

    public override void Logout(string channel, IMSDKLogoutDelegate cb)
    {

        LogUtility.Log("登出成功...");
    }

    /// <summary>
    /// This replaces the channel delegate stored by Login, so later channel notifications reach
    /// only the newest one.
    /// </summary>
    public override void LoginChannel(string channelName, IMSDKChannelLoginDelegate cb)
    {
        channelLoginCallback = cb;

        LogUtility.Log("登陆频道成功...");

        if (channelLoginCallback != null)
        {
            channelLoginCallback(new string[] { channelName });
        }
    }

    public override void LogoutChannel(string channelName)
    {
        LogUtility.Log("登出频道...");
    }

    public override void SendChannelVoiceMessage(string filepath, string channelName)
    {
        LogUtility.Log("发送频道语音..." + filepath);
    }

    public override void RegisterChannelMessageListener(IMSDKChannelMessageDelegate cb)
    {
        LogUtility.Log("注册频道消息监听...");
    }

    public override void RecordStart()
    {
        LogUtility.Log("开始录音...");
    }

    public override void RecordStop(string channelName)
    {
        LogUtility.Log("停止录音...");
    }

    public override void RecordStartPlayFile(string filepath)
    {
        LogUtility.Log("播放本地文件..."+filepath);
    }

    public override void RecordStartPlayUrl(string url)
    {
        LogUtility.Log("播放url..." + url);
    }

    public override void GetLocation(IMSDKLocationDelegate cb)
    {
        locationCallback = cb;
        LogUtility.Log("获取位置信息：");
        if (locationCallback!=null)
        {
            // The same fixed province and city strings are reported on every call.
            locationCallback("广东", "深圳");
        }
    }
}
