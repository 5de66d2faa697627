// Stand-in for the analytics SDK (the DC* classes DataEyeManager calls): a plain in-process
// stand-in that keeps what it is told. Written from those calls.
using System.Collections.Generic;

namespace DataEye
{
    public enum DCReportMode { DC_DEFAULT }

    public class DCAgent
    {
        static readonly DCAgent agent = new DCAgent();
        public static string appId, channelId;
        public static DCReportMode reportMode;
        public static int uploadInterval;
        public static readonly List<string> errors = new List<string>();
        public static DCAgent getInstance() { return agent; }
        public void initWithAppIdAndChannelId(string app, string channel) { appId = app; channelId = channel; }
        public static void setReportMode(DCReportMode mode) { reportMode = mode; }
        public static void setUploadInterval(int seconds) { uploadInterval = seconds; }
        public static void reportError(string title, string error) { errors.Add(title + ": " + error); }
    }

    public static class DCAccount
    {
        /// <summary>The account logged in, or null.</summary>
        public static string accountId;
        public static int level;
        public static void login(string id) { accountId = id; }
        public static void logout() { accountId = null; }
        public static void setLevel(int value) { level = value; }
    }
}
