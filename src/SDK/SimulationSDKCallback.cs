/*
 * Builds login data on the device. The device id from DeviceUtility is hashed with
 * StringUtility.GetMd5Value and becomes the access token. The user id is empty and
 * GlobalSetting.Platform is the platform name.
 */
using Base;
using System;

namespace SDK
{
    public class SimulationSDKCallback : ISDKCallback
    {
        private Action<SDKLoginData> onLogin;

        public SimulationSDKCallback()
        {
        }

        public void SetLoginCallbak(Action<SDKLoginData> ac)
        {
            onLogin += ac;
        }

        public void CallLoginCallback(string json)
        {
            // With no handler registered, the device id is not looked up at all.
            if (onLogin != null)
            {
                string id = DeviceUtility.GetDeviceId();
                string md5Id = StringUtility.GetMd5Value(id);
                SDKLoginData skin = new SDKLoginData(GlobalSetting.Platform,string.Empty, md5Id); 
                onLogin(skin);
            }
        }
    }
}
