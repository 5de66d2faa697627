/*
 * Connects the game's voice chat interface to the YunVa IM SDK. Init starts the SDK and subscribes
 * to channel message notifications, and Login signs in an account together with its channels. The
 * channel, recording, playback and location methods each issue one SDK request. Results arrive in
 * SDK callbacks, which log the outcome and pass it to the delegate stored by the matching call, so
 * a later call of the same kind replaces the earlier delegate. Voice flows from RecordStart to
 * RecordStop, which sends the file to a channel; incoming voice messages are played from their
 * URL.
 */
using System;
using UnityEngine;
using YunvaIM;

public class YVIMSDK : IIMSDK
{
    /// <summary>
    /// Passed to YunVa_Init as the application id.
    /// </summary>
    const int YUNVA_APPID = 1000362;

    /// <summary>
    /// Duration reported by the last finished recording; RecordStop sets it and
    /// SendChannelVoiceMessage sends it with the file.
    /// </summary>
    uint recordTime;

    public override int Init()
    {
        // A result of 0 means success. Only then is the channel message listener registered, so
        // after a failed Init incoming messages go unhandled.
        int result = YunVaImSDK.instance.YunVa_Init(0, YUNVA_APPID, Application.persistentDataPath, false);
        if (result == 0)
        {
            LogUtility.Log("初始化成功...");
            EventListenerManager.AddListener(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, OnChannelMessageNotify);
        }
        else
        {
            LogUtility.Log("初始化失败...");
        }
        return result;
    }

    public override void Login(string nick, string userId, string channel, IMSDKLoginDelegate cb1, IMSDKChannelLoginDelegate cb2)
    {
        accountLoginCallBack = cb1;
        channelLoginCallback = cb2;

        // Doubled braces are literal braces for string.Format, giving for example
        // {"nickname":"a","uid":"7"}; backslashes and quotes in the nick are escaped for the JSON.
        string json = @"{{""nickname"":""{0}"",""uid"":""{1}""}}";
        string userInfo = string.Format(json, (nick ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\""), userId);
        string[] channelWildcardArray = null;
        // The wildcard list always starts with "0x001"; a non-empty channel is added as a second
        // entry, so channel "room1" gives {"0x001", "room1"}.
        if (string.IsNullOrEmpty(channel))
        {
            channelWildcardArray = new string[] { "0x001" };
        }
        else
        {
            channelWildcardArray = new string[] { "0x001", channel };
        }
        // The first callback reports the account login: it calls the stored delegate with success
        // set to result == 0, plus the returned user id. The second callback reports the channel
        // login and passes every wildcard in the response, whether or not its result was 0.
        YunVaImSDK.instance.YunVaOnLogin(userInfo, "1", channelWildcardArray, 0, (thirdLogin) =>
        {
            if (0 == thirdLogin.result)
            {
                LogUtility.Log(string.Format("登录成功，昵称:{0},用户ID:{1}", thirdLogin.nickName, thirdLogin.userId));
            }
            else
            {
                LogUtility.Log(string.Format("登录失败，错误消息：{0}", thirdLogin.msg));
            }

            if (accountLoginCallBack != null)
            {
                accountLoginCallBack(0 == thirdLogin.result , thirdLogin.userId);
            }
        }, (channelResp) =>
        {
            if (channelResp.result == 0)
            {
                LogUtility.Log("频道登陆成功...");
            }
            else
            {
                LogUtility.Log("频道登陆失败...");
            }
            string channelStr = String.Empty;
            for (int i = 0; i < channelResp.wildCard.Count; i++)
            {
                channelStr += channelResp.wildCard[i] + ",";
            }

            if (channelLoginCallback != null)
            {
                channelLoginCallback(channelResp.wildCard.ToArray());
            }
        });
    }

    public override void Logout(string channel, IMSDKLogoutDelegate cb)
    {
        accountLogoutCallback = cb;
        // The logout delegate runs when the SDK answers the channel logout, whatever the result.
        // The account logout below is issued right away rather than after that answer.
        YunVaImSDK.instance.LogoutChannel(3, channel, (data2) =>
        {
            accountLogoutCallback();
            LogUtility.Log("频道登出...");
        });
        YunVaImSDK.instance.YunVaLogOut();
    }

    public override void LoginChannel(string channelName, IMSDKChannelLoginDelegate cb)
    {
        channelLoginCallback = cb;
        // On success the delegate receives every channel wildcard the user is now in; on failure
        // it receives null, so delegates must handle null.
        YunVaImSDK.instance.LoginChannel(3, channelName, (data1) =>
        {
            if (data1.result == 0)
            {
                string roomStr = String.Empty;
                for (int i = 0; i < data1.wildcard.Count; i++)
                {
                    roomStr += data1.wildcard[i] + ",";
                }

                if (channelLoginCallback != null)
                {
                    channelLoginCallback(data1.wildcard.ToArray());
                }

                LogUtility.Log("添加频道后该用户登录的频道集合：" + roomStr);
            }
            else
            {
                if ( channelLoginCallback != null )
                {
                    channelLoginCallback(null);
                }

                LogUtility.Log("添加频道失败");
            }
        });
    }

    public override void LogoutChannel(string channelName)
    {
        // No delegate is involved here; the outcome and the remaining channels are only logged.
        YunVaImSDK.instance.LogoutChannel(3, channelName, (data2) =>
        {
            if (data2.result == 0)
            {
                string channelLeft = String.Empty;
                for (int i = 0; i < data2.wildcard.Count; i++)
                {
                    channelLeft += data2.wildcard[i] + ",";
                }

                LogUtility.Log("删除频道后该用户登录的频道集合：" + channelLeft);
            }
            else
            {
                LogUtility.Log("删除频道失败");
            }
        });
    }

    public override void SendChannelVoiceMessage(string filepath, string channelName)
    {
        // Sends the duration from the last RecordStop along with the file; the text, flag and
        // extra strings are fixed values.
        YunVaImSDK.instance.SendChannelVoiceMessage(filepath, int.Parse(recordTime.ToString()), channelName, "语音识别出的文本channel", (data3) =>
        {
            if (data3.result == 0)
            {
                LogUtility.Log("发送成功,expand:" + data3.expand + ",flag:" + data3.flag);
            }
            else
            {
                LogUtility.Log("发送失败" + data3.result);
            }
        }, "I am flag", "007");
    }

    public override void RegisterChannelMessageListener(IMSDKChannelMessageDelegate cb)
    {
        LogUtility.Log("注册频道消息监听...");
        channelMessageCallback = cb;
    }

    private void OnChannelMessageNotify(object data)
    {
        // Only message type 1 is treated as voice: its body is played as a URL and the sender's
        // nickname goes to the registered delegate. Other types are only logged.
        ImChannelMessageNotify meddageNotify = data as ImChannelMessageNotify;
        if (meddageNotify.messageType == 1u)
        {
            string url = meddageNotify.messageBody;
            RecordStartPlayUrl(url);

            if ( channelMessageCallback != null )
            {
                channelMessageCallback(meddageNotify.nickname);
            }
        }
        LogUtility.Log("接收频道消息：\n" +
                    "userId:" + meddageNotify.userId + "\n" +
                    "messageBody:" + meddageNotify.messageBody + "\n" +
                    "nickname:" + meddageNotify.nickname + "\n" +
                    "ext1:" + meddageNotify.ext1 + "\n" +
                    "channel:" + meddageNotify.channel + "\n" +
                    "wildcard:" + meddageNotify.wildcard + "\n" +
                    "messageType:" + meddageNotify.messageType + "\n" +
                    "voiceDuration:" + meddageNotify.voiceDuration + "\n" +
                    "attach:" + meddageNotify.attach + "\n");
    }

    public override void RecordStart()
    {
        LogUtility.Log("正在录音中。。。。。。");
        // Each recording gets a new .amr file in persistentDataPath, named by the current time as
        // a Windows file time, so recordings started at different moments get different names.
        string filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
        YunVaImSDK.instance.RecordStartRequest(filePath, string.Empty);
        LogUtility.Log("FilePath:" + filePath);
    }

    public override void RecordStop(string channelName)
    {
        LogUtility.Log("停止录音.........");
        // When the SDK returns a non-empty file path, the duration is kept and the file is sent to
        // the given channel at once. An empty path means nothing is sent.
        YunVaImSDK.instance.RecordStopRequest((data) =>
         {
             if (!string.IsNullOrEmpty(data.strfilepath))
             {
                 string filepath = data.strfilepath;
                 recordTime = data.time;
                 LogUtility.Log("结束录音返回:strfilepath=" + filepath + ",time=" + recordTime);
                 SendChannelVoiceMessage(filepath, channelName);
             }
         });
    }

    public override void RecordStartPlayFile(string filepath)
    {
        // The request key is the current file time as a string. The local path is given and the
        // URL left empty, the reverse of RecordStartPlayUrl.
        string key = DateTime.Now.ToFileTime().ToString();
        YunVaImSDK.instance.RecordStartPlayRequest(filepath, string.Empty, key, (data2) =>
        {
            if (0 == data2.result)
            {
                LogUtility.Log("播放成功");
            }
            else
            {
                LogUtility.Log("播放失败");
            }
        });
    }

    public override void RecordStartPlayUrl(string url)
    {
        string key = DateTime.Now.ToFileTime().ToString();
        YunVaImSDK.instance.RecordStartPlayRequest(string.Empty, url, key, (data2) =>
        {
            if (0 == data2.result)
            {
                LogUtility.Log("播放成功" + url);
            }
            else
            {
                LogUtility.Log("播放失败" + url);
            }
        });
    }

    public override void GetLocation(IMSDKLocationDelegate cb)
    {
        locationCallback = cb;
        // The delegate receives province and city only on success. On failure it is not called, so
        // a caller waiting for it gets no answer.
        YunVaImSDK.instance.GetLocationReq((data3) =>
        {
            if (data3.result == 0)
            {
                LogUtility.Log("城市:" + data3.city
                    + ",省:" + data3.province
                    + ",地区:" + data3.district
                    + ",详细地址:" + data3.detail
                    + ",longitude:" + data3.longitude
                    + ",latitude:" + data3.latitude);
                if (locationCallback != null)
                {
                    locationCallback(data3.province, data3.city);
                }
            }
            else
            {
                LogUtility.Log("获取位置信息失败：" + data3.result + " == " + data3.msg);
            }
        });
    }
}
