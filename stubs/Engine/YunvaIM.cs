// Stand-in for the voice chat SDK (YunvaIM): an in-process plain stand-in. It keeps the login ids
// and channel membership, records, sends a voice message to a channel (reaching this process's
// listeners), plays, and answers the location from a setting. Written from the calls YVIMSDK makes.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace YunvaIM
{
    /// <summary>
    /// Keeps voice chat state in memory, and every call answers through its callback before
    /// returning. Login takes the nickname from userInfo with a regex, gives user ids counting up
    /// from 1000 and replaces the channel list; joining a channel needs a logged-in user. A voice
    /// message to a joined channel goes at once to listeners added through EventListenerManager.
    /// Playback only records the url, or else the file path, in played, and location comes from the
    /// static province and city settings.
    /// </summary>
    public enum ProtocolEnum { IM_CHANNEL_MESSAGE_NOTIFY }

    public class ImThirdLoginResp { public int result; public string msg = ""; public string nickName; public int userId; }
    public class ImChanelLoginResp { public int result; public List<string> wildCard = new List<string>(); }
    public class ImChannelResp { public int result; public List<string> wildcard = new List<string>(); }
    public class ImChannelSendMsgResp { public int result; public string expand; public string flag; }
    public class ImAudioRecordResp { public string strfilepath; public uint time; }
    public class ImAudioPlayResp { public int result; }
    public class ImLocationResp
    {
        public int result; public string msg = "";
        public string province, city, district, detail;
        public double longitude, latitude;
    }

    public class ImChannelMessageNotify
    {
        public int userId; public string messageBody, nickname, ext1, channel, wildcard, attach;
        public uint messageType, voiceDuration;
    }

    public static class EventListenerManager
    {
        static readonly Dictionary<ProtocolEnum, Action<object>> listeners = new Dictionary<ProtocolEnum, Action<object>>();
        public static void AddListener(ProtocolEnum protocol, Action<object> listener)
        {
            listeners.TryGetValue(protocol, out Action<object> a);
            listeners[protocol] = a + listener;
        }
        internal static void Notify(ProtocolEnum protocol, object data)
        {
            if (listeners.TryGetValue(protocol, out Action<object> a)) a(data);
        }
    }

    public class YunVaImSDK
    {
        public static readonly YunVaImSDK instance = new YunVaImSDK();
        /// <summary>The device's location, a setting; empty means none can be had.</summary>
        public static string province = "", city = "";
        static int nextUserId = 1000;

        public string nickname;
        public int userId;
        public readonly List<string> channels = new List<string>();
        public readonly List<string> played = new List<string>();
        string recordPath;
        DateTime recordStart;

        public int YunVa_Init(int context, int appId, string path, bool isTest) { return appId > 0 ? 0 : -1; }

        public void YunVaOnLogin(string userInfo, string serverId, string[] wildCard, int readStatus,
            Action<ImThirdLoginResp> response, Action<ImChanelLoginResp> channelResponse)
        {
            nickname = Regex.Match(userInfo, "\"nickname\":\"([^\"]*)\"").Groups[1].Value;
            userId = nextUserId++;
            channels.Clear();
            channels.AddRange(wildCard);
            response(new ImThirdLoginResp { nickName = nickname, userId = userId });
            var ch = new ImChanelLoginResp();
            ch.wildCard.AddRange(channels);
            channelResponse(ch);
        }

        public void YunVaLogOut() { userId = 0; channels.Clear(); }

        public void LoginChannel(int type, string channel, Action<ImChannelResp> response)
        {
            var resp = new ImChannelResp { result = userId == 0 ? -1 : 0 };
            if (resp.result == 0 && !channels.Contains(channel)) channels.Add(channel);
            resp.wildcard.AddRange(channels);
            response(resp);
        }

        public void LogoutChannel(int type, string channel, Action<ImChannelResp> response)
        {
            var resp = new ImChannelResp { result = channels.Remove(channel) ? 0 : -1 };
            resp.wildcard.AddRange(channels);
            response(resp);
        }

        public void RecordStartRequest(string filePath, string ext) { recordPath = filePath; recordStart = DateTime.Now; }

        public void RecordStopRequest(Action<ImAudioRecordResp> response)
        {
            var resp = new ImAudioRecordResp { strfilepath = recordPath, time = (uint)(DateTime.Now - recordStart).TotalMilliseconds };
            recordPath = null;
            response(resp);
        }

        public void SendChannelVoiceMessage(string filePath, int time, string channel, string text,
            Action<ImChannelSendMsgResp> response, string flag, string expand)
        {
            bool joined = channels.Contains(channel);
            response(new ImChannelSendMsgResp { result = joined ? 0 : -1, flag = flag, expand = expand });
            if (joined)
                EventListenerManager.Notify(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, new ImChannelMessageNotify
                {
                    userId = userId, nickname = nickname, messageBody = filePath, channel = channel,
                    messageType = 1, voiceDuration = (uint)time, ext1 = text,
                });
        }

        public void RecordStartPlayRequest(string filePath, string url, string key, Action<ImAudioPlayResp> response)
        {
            string what = string.IsNullOrEmpty(url) ? filePath : url;
            if (!string.IsNullOrEmpty(what)) played.Add(what);
            response(new ImAudioPlayResp { result = string.IsNullOrEmpty(what) ? -1 : 0 });
        }

        public void GetLocationReq(Action<ImLocationResp> response)
        {
            bool known = !string.IsNullOrEmpty(city);
            response(new ImLocationResp { result = known ? 0 : -1, msg = known ? "" : "no location", province = province, city = city });
        }
    }
}
