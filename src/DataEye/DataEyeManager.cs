/*
 * Wraps an analytics SDK. Start initializes the agent with a fixed app id and channel and sets its
 * report mode and upload interval. The Send methods then log each call and forward account login,
 * logout, level and error reports. They call the SDK directly, with no check that Init has run.
 */
using com.solvenor.snake.network;
using UnityEngine;
using DataEye;

namespace DataEye
{
    public class DataEyeManager : SingletonMonoBehavior<DataEyeManager> {
        private static readonly string appId = "YOUR_DATAEYE_APP_ID";
        private static readonly string channel = "selrazo";

        void Start()
        {
            Init();
        }

        void Init()
        {
            LogUtility.Log("OPEN_DATAEYE appid:" + appId + " channel:" + channel);
            DCAgent.getInstance().initWithAppIdAndChannelId(appId, channel);
            DCAgent.setReportMode(DCReportMode.DC_DEFAULT);
            DCAgent.setUploadInterval(180);
        }

        public void SendAccountLogin(string accountId)
        {
            LogUtility.Log("OPEN_DATAEYE accountLogin accountId:" + accountId);
            DCAccount.login(accountId);
        }

        public void SendAccountLogout()
        {
            LogUtility.Log("OPEN_DATAEYE SendAccountLogout");
            DCAccount.logout();
        }

        /// <summary>
        /// The unsigned level is cast to int before it is passed on.
        /// </summary>
        public void SendAccountSetLevel(uint level) {
            LogUtility.Log("accountSetLevel:" + level);
            DCAccount.setLevel((int) level);
        }

        public void SendReportError(string title, string error)
        {
            // The title and error text go to the local log as well as to the SDK's error report.
            LogUtility.Log("reportError:title:" + title + ".error" + error);
            DCAgent.reportError(title, error);
        }
    }
}
