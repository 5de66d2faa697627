/*
 * Turns native login results into SDKLoginData. onLoginSuccess hands the JSON text to
 * CallLoginCallback, which parses it with LitJson, reads the uid and access_token fields, and
 * invokes the registered handlers. SetLoginCallbak adds to a multicast delegate, so registering
 * the same handler twice runs it twice.
 */
using Base;
using LitJson;
using System;
using UnityEngine;

namespace SDK
{
    public class LYSDKCallback : MonoBehaviour, ISDKCallback
    {
        private Action<SDKLoginData> onLogin;

        public LYSDKCallback()
        {
        }

        public void SetLoginCallbak(Action<SDKLoginData> ac)
        {
            onLogin += ac;
        }

        public void CallLoginCallback(string json)
        {
            // Exceptions from parsing, from the string casts or from a handler are all caught
            // below and only logged.
            try
            {
                JsonData jd = JsonMapper.ToObject(json);
                String uid = (String)jd["uid"];
                String token = (String)jd["access_token"];
                
                SDKLoginData loginData = new SDKLoginData("longyuan", uid, token);
                if (onLogin != null)
                {
                    onLogin(loginData); 
                }
            }
            catch (Exception e)
            {
                LogUtility.Log("onLoginSuccess  Exception :" + e.ToString());
            }
        }

        #region android回调

        private void onLoginSuccess(string json)
        {
            // Only the length is logged, which keeps the token text out of the log.
            LogUtility.Log("onLoginSuccess  --- json length :" + (json == null ? 0 : json.Length));
            CallLoginCallback(json);
        }

        private void onExitSDKSuccess()
        {
        }

        private void onPaySuccess()
        {
        }

        private void onPayFailed()
        {
        }

        #endregion
    }
}
