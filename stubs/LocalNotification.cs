// Stand-in for the local-notification plug-in: nothing is scheduled on a device, each call is printed.
using UnityEngine;

public class LocalNotification
{
    public enum NotificationExecuteMode { ExactAndAllowWhileIdle }

    public static void SendNotification(int id, long delay, string title, string message, Color bgColor, bool sound,
        bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        Debug.Log("Notification " + id + " in " + delay + " s: " + title + " |" + message);
    }

    public static void CancelNotification(int id)
    {
        Debug.Log("Notification " + id + " cancelled");
    }
}
