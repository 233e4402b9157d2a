// Stand-in for Stan's Assets iOS Native popups and logger (IOSNativePopUpManager, ISN_Logger): plain stand-ins writing to the log.
using UnityEngine;

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message)
    {
        Debug.Log("[popup] " + title + ": " + message);
    }
}

public static class ISN_Logger
{
    public static void Log(string message, LogType logType)
    {
        Debug.Log("[ISN] " + message);
    }
}
