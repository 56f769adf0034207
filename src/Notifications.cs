/*
 * Schedules Android local notifications by turning a DateTime into milliseconds since the Unix
 * epoch and passing it, with title and body, to a static Java method. Errors from the Java call
 * are logged and not rethrown.
 */
using System;
using UnityEngine;

public static class Notifications
{
    static DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /**
     * Schedules a notification with a title.
     * @param when publish date
     * @param body notification body
     * @param title notification title
     */
    public static void ScheduleLocalNotification(DateTime when /* publish date */, string body /* text */, string title /* notification title*/)
    {
        // The argument order flips here: this method takes body then title, while SendNotification
        // takes subject then message.
        SendNotification(TimeMillis(when), title, body);
    }

    public static long TimeMillis(DateTime d)
    {
        // For example, one second after the epoch gives 1000; the cast truncates fractional
        // milliseconds.
        return (long)(d - Jan1st1970).TotalMilliseconds;
    }

    public static void SendNotification(long when, string subject, string message) {
        try
        {
            AndroidJNIHelper.debug = true;
            Debug.Log("Scheduling notification on: " + when + ", subject: " + subject + ", message: " + message);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.dalderio.steamdefense.AndroidNotifications.Notifications"))
            {
                jc.CallStatic("sendNotification", when, subject, message);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e);
        }
    }

    public static void RemoveAllLocalNotifications()
    {
    }
}
