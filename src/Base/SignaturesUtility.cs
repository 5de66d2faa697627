/*
 * Reads the app's package signatures as a string from the static Java method
 * SignaturesUtil.getPackageSignatures; unlike the share calls, no Activity is passed.
 */
using UnityEngine;

namespace Base
{
    public class SignaturesUtility
    {
        public static string GetPackageSignatures()
        {
            return CallAndroidGetPackageSignatures();
        }

        public static string CallAndroidGetPackageSignatures()
        {
            AndroidJavaClass cls = new AndroidJavaClass("com.selrazo.slither.SignaturesUtil");
            return cls.CallStatic<string>("getPackageSignatures");
        }
    }
}
