/*
 * Runs SDK login as a singleton MonoBehaviour. Awake builds the simulation SDK and its callback,
 * initializes the SDK, and registers OnLoginCallback. Login stores the caller's action and starts
 * the SDK login. When the callback fires, the received data is kept in loginData before the stored
 * action runs.
 */
using Base;
using System;
using UnityEngine;

namespace SDK
{
    /// <summary>
    /// sdk管理
    /// </summary>
    public class ChannelManager : SingletonMonoBehavior<ChannelManager>
    {
        /// <summary>
        /// 渠道登陆所需要的参数（具体形式由协议决定）
        /// </summary>
        public SDKLoginData loginData = null;

        public ChannelManager()
        {
        }

        protected override void Awake()
        {
            // The callback object must exist before SetLoginCallbak is called on it, so the SDK
            // pair is created first.
            InitSimulationSdk();
            _sdk.Init();
            _sdkCallbak.SetLoginCallbak(OnLoginCallback);
        }

        private void InitSimulationSdk()
        {
            _sdkCallbak = new SimulationSDKCallback();
            _sdk = new SimulationSDK(_sdkCallbak);
        }

        private void InitLYSdk()
        {
            gameObject.name = "LYSDKMain";
 
            _sdk = new LYSDK();
            _sdkCallbak = gameObject.AddComponent<LYSDKCallback>();
        }
    
        private Action onLogin;

        /// <summary>
        /// 登陆
        /// </summary>
        public void Login(Action cb)
        {
            // The action is replaced rather than added, so only the most recent Login caller is
            // notified.
            onLogin = cb;
            _sdk.Login();
        }

        /// <summary>
        /// 登陆回调处理
        /// </summary>
        /// <param name="data"></param>
        public void OnLoginCallback(SDKLoginData data)
        {
            LogUtility.Log("OnLoginCallback : " + data.platformName + " token : " + (string.IsNullOrEmpty(data.accessToken) ? "<none>" : "***"));
            loginData = data;
            if (onLogin != null)
            {
                onLogin();
            }
        }

        private ISDK _sdk;
        private ISDKCallback _sdkCallbak;
    }
}
