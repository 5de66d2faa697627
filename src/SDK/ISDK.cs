/*
 * SDK init and login, plus setting a login callback and invoking it with JSON text.
 */
using System;

namespace SDK
{
    public interface ISDK
    {
        void Init();
        void Login();
    }

    public interface ISDKCallback
    {
        void SetLoginCallbak(Action<SDKLoginData> ac);
        void CallLoginCallback(string json);
    }
}
