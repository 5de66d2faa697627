/*
 * Drives an Android SDK by invoking named Java methods on Unity's current activity. Init calls
 * doInit, and Login calls doLogin with the token endpoint. Each helper looks up
 * UnityPlayer.currentActivity afresh. No result is returned here. When ChannelManager pairs this
 * class, it renames its GameObject to LYSDKMain and adds an LYSDKCallback, whose private handlers
 * such as onLoginSuccess take the results. Further private helpers call doExit, doPay and
 * showToast in the same way.
 */
using System;
using UnityEngine;

namespace SDK
{
    public class LYSDK : ISDK
    {
        public LYSDK()
        {
        }

        public void Init()
        {
            callAndroidInit();
        }

        public void Login(  )
        {
            callAndroidLogin();

        }

        #region android

        private void callAndroidInit()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("doInit");
        }

        private void callAndroidLogin()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// The token endpoint is the only argument given to doLogin.
			string url="https://203.0.113.10:8080/rest/sdk/ly/access_token";
			jo.Call("doLogin",url);
        }

        private void callAndroidExit()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("doExit");
        }

        private void callAndroidPay()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            System.Random ran = new System.Random();
            // Random.Next excludes its upper bound, so the order id falls in 100000 to 9999999. It
            // is then passed on as a string.
            int orderId = ran.Next(100000, 10000000);
            string playerId = "playerid";//test
            string notifyUrl = "http://www.qq.com";//test

            jo.Call("doPay", "0.01", orderId + string.Empty, playerId, notifyUrl, "product_name", "product_id", "步惊云");
        }

        private void callAndroidShowToast(string msg)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showToast", msg);
        }

        #endregion
    }
}
