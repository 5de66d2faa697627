using DataEye;
using UnityEngine;

namespace Base
{
    public class ExceptionUtility
    {
        /// <summary>
        /// Uncaught errors are reported to analytics.
        /// </summary>
        public static void HandledException()
        {
            Application.logMessageReceived += OnLogMessage;
        }

        private static void OnLogMessage(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception)
            {
                SingletonMonoBehavior<DataEyeManager>.Instance.SendReportError(condition, stackTrace);
            }
        }
    }
}
