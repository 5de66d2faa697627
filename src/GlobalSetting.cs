/*
 * Reads and writes player settings through PlayerPrefs, storing booleans and enums as integers and
 * falling back to defaults when a key was never saved; Platform instead reports a tag for the
 * running platform.
 */
using UnityEngine;

public class GlobalSetting
{
    public static bool IsOpenMusic
    {
        get { return PlayerPrefs.GetInt("IsOpenMusic", 1) == 1; }
        set { PlayerPrefs.SetInt("IsOpenMusic", value ? 1 : 0); }
    }

    public static EVoiceState OpenVoiceState
    {
        // The stored integer is cast back without a range check, so any saved number becomes an
        // EVoiceState value.
        get { return (EVoiceState)PlayerPrefs.GetInt("OpenVoiceState", (int)EVoiceState.OPEN_ALL); }
        set { PlayerPrefs.SetInt("OpenVoiceState", (int)value); }
    }

    public static bool IsOpenHighQuality
    {
        get { return PlayerPrefs.GetInt("IsOpenHighQuality", 1) == 1; }
        set { PlayerPrefs.SetInt("IsOpenHighQuality", value ? 1 : 0); }
    }

    //灵敏度百分比值
    public static int OperationSensitivity
    {
        // Defaults to 50; the setter stores whatever integer it is given.
        get{ return PlayerPrefs.GetInt("OperationSensitivity", 50); }
        set{ PlayerPrefs.SetInt("OperationSensitivity", value); }
    }

    public static string Platform
    {
        get
        {
            string platform = null;
            
            //Android
            if (Application.platform == RuntimePlatform.Android)
            {
                platform = "android:selrazo";
            }
            //IPhonePlayer
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platform = "ios:selrazo";
            }
            else
            {
                // The editor and every platform other than Android and iPhone take this branch.
                platform = "pc:selrazo";
            }
            return platform;
        }
    }

    public static ERockerState RockerState
    {
        get { return (ERockerState)PlayerPrefs.GetInt("ERockerState", (int)ERockerState.ROCKER_STATE_COMMON); }
        set { PlayerPrefs.SetInt("ERockerState", (int)value); }
    }

    //是否是2天前的老玩家
    public static bool IsOldPlayer
    {
        // Without a saved value GetInt returns 0, so a new install reads false.
        get { return 1 == PlayerPrefs.GetInt("IsOldPlayer"); }
        set { PlayerPrefs.SetInt("IsOldPlayer", value ? 1 : 0); }
    }
}
