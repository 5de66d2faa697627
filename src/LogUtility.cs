/*
 * Static wrappers that pass each message unchanged to Unity's Debug.Log, Debug.LogWarning or
 * Debug.LogError.
 */
using UnityEngine;

public class LogUtility
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }

    public static void LogWarning(string msg)
    {
        Debug.LogWarning(msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
