using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>
/// Can be useful to check why a client locks or does not enter a room (e.g.).
/// This component is not related to PUN but can help by providing additional debug info.
/// </summary>
public class SupportLogger : MonoBehaviour
{
    public bool LogTrafficStats = true;

    public void Start()
    {
        GameObject logger = GameObject.Find("PunSupportLogger");
        // Only one PunSupportLogger object is ever created; later SupportLoggers find it by name
        // and add nothing.
        if (logger == null)
        {
            logger = new GameObject("PunSupportLogger");
            DontDestroyOnLoad(logger);
            SupportLogging comp = logger.AddComponent<SupportLogging>();
            comp.LogTrafficStats = this.LogTrafficStats;
        }
    }
}
