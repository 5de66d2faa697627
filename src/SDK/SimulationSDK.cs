/*
 * Simulates an SDK locally. Init only logs. Login logs and then immediately calls the callback's
 * CallLoginCallback with a null JSON string.
 */
using UnityEngine;
using Base;

namespace SDK
{
    public class SimulationSDK : ISDK
    {
        private ISDKCallback callback;

        public SimulationSDK(ISDKCallback cb)
        {
            callback = cb;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {	 	
	 	    LogUtility.Log("SimulationSDK Init");
        }
	
        /// <summary>
        /// 登陆
        /// </summary>
        public void Login() 
        {
	 	    LogUtility.Log("SimulationSDK Login");
            if (callback != null)
            {
                // Null suffices because SimulationSDKCallback never reads its json argument.
                callback.CallLoginCallback(null);
            }
        }
    }
}
