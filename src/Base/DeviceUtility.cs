/*
 * Gets a device identifier and copies text to the clipboard by calling Android Java helpers
 * through Unity's AndroidJavaClass bridge. GetDeviceId takes the first non-empty value from three
 * sources in turn: an IMEI lookup, then a MAC lookup, then Unity's
 * SystemInfo.deviceUniqueIdentifier. CopyContent2Clipboard forwards to the Android helper and
 * passes it the current activity.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace Base
{
    public class DeviceUtility
    {
        [DllImport("__Internal")]
        static extern string iOSGetUDID();

        [DllImport("__Internal")]
        static extern void iOSCopy2Clipboard(string str);

        /// <summary>
        /// 获取设备id
        /// </summary>
        /// <returns></returns>
        public static string GetDeviceId()
        {
            string deviceUniqueIdentifier = null;
			
			deviceUniqueIdentifier=CallAndroidGetIMEI();
			// An empty string counts as missing, just like null. A helper that returns ""
			// therefore still falls through to the next source.
			if(string.IsNullOrEmpty(deviceUniqueIdentifier))
			{
			    deviceUniqueIdentifier=CallAndroidGetMAC();
			    if(string.IsNullOrEmpty(deviceUniqueIdentifier))
			        deviceUniqueIdentifier=SystemInfo.deviceUniqueIdentifier;
			}
            return deviceUniqueIdentifier;
        }

        public static string CallAndroidGetIMEI()
        {
            // The current activity comes from Unity's player class and is passed as the first
            // argument of getIMEI. getMac, by contrast, is called without it.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass tmp = new AndroidJavaClass("com.selrazo.slither.DeviceUtil");
            return tmp.CallStatic<string>("getIMEI",jo);
        }

        public static string CallAndroidGetMAC()
        {
            AndroidJavaClass tmp = new AndroidJavaClass("com.selrazo.slither.DeviceUtil");
            return tmp.CallStatic<string>("getMac");
        }

        /// <summary>
        /// 讲内存拷贝到剪切板上面
        /// </summary>
        /// <param name="content"></param>
        public static void CopyContent2Clipboard(string content)
        {
            CallAndroidCopy2Clipboard(content);
        }

        public static void CallAndroidCopy2Clipboard(string content)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass tmp = new AndroidJavaClass("com.selrazo.slither.DeviceUtil");
            tmp.CallStatic("copy2Clipboard", jo, content);
        }
    }
}
