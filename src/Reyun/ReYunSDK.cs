/*
 * Provides Android and iOS versions of one interface for initialising, reporting logins and
 * reporting registrations. The Android version calls static methods on the Java MainActivity class
 * and only logs on Init. The iOS version calls native functions bound with
 * DllImport("__Internal"), which resolves them from code linked into the app itself.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace Reyun
{
    public class AndroidReyunSDK : IReyunSDK
    {
        /// <summary>
        /// Neither appId nor channelId reaches native code here; Init only writes a log line.
        /// </summary>
        public void Init(string appId, string channelId)
        {
            LogUtility.Log("AndroidReyunSDK Init");
        }

        public void Login(string account)
        {
            CallAndroidLogin(account);
        }

        public void Register(string account)
        {
            CallAndroidRegister(account);
        }

        protected void CallAndroidLogin(string account)
        {
            AndroidJavaClass cls = new AndroidJavaClass("com.selrazo.slither.MainActivity");
            cls.CallStatic("onReYunLogin", new object[] { account });
        }

        protected void CallAndroidRegister(string account)
        {
            AndroidJavaClass cls = new AndroidJavaClass("com.selrazo.slither.MainActivity");
            cls.CallStatic("onReYunRegister", new object[] { account });
        }
    }

    public class iOSReyunSDK : IReyunSDK
    {
        [DllImport("__Internal")]
        private static extern void iOSReYunInitAppId(string appId);

        [DllImport("__Internal")]
        private static extern void iOSReYunRegister(string account);

        [DllImport("__Internal")]
        private static extern void iOSReYunLogin(string account);

        public void Init(string appId, string channelId)
        {
            CalliOSInit(appId, channelId);
        }

        public void Login(string account)
        {
            CalliOSLogin(account);
        }

        public void Register(string account)
        {
            CalliOSRegister(account);
        }

        /// <summary>
        /// Only appId is forwarded, because the native init function takes no channel id, so
        /// channelId is dropped.
        /// </summary>
        protected void CalliOSInit(string appId, string channelId)
        {
            iOSReYunInitAppId(appId);
        }

        protected void CalliOSRegister(string account)
        {
            iOSReYunRegister(account);
        }

        protected void CalliOSLogin(string account)
        {
            iOSReYunLogin(account);
        }
    }
}
