/*
 * Defines an integer width-and-height pair, and a logger whose Log, LogWarning and LogError prefix
 * each Unity console message with a fixed screenshot-helper tag.
 */
using UnityEngine;

public struct SSH_IntVector2 {
    public int width;
    public int height;

    public SSH_IntVector2(int w, int h) {
        width = w;
        height = h;
    }
}

public class SSHDebug {

    private static string tag = "[Screenshot Helper] ";

    public static void Log(string message) {
        Debug.Log(tag + message);
    }

    public static void LogWarning(string message) {
        Debug.LogWarning(tag + message);
    }

    public static void LogError(string message) {
        Debug.LogError(tag + message);
    }
}
