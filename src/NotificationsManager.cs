/*
 * Holds a notification title and body that callers can replace, then schedules a local
 * notification through MyLocalNotification with that text and a caller-given delay in seconds.
 */
using UnityEngine;

public class NotificationsManager : MonoBehaviour
{


    public string title = "Title";
    public string long_text = "Long message text";


    void Start ()
	{
    }
	
    public void SetNotificationText(string _title, string _long_text)
    {
        title = _title;
        long_text = _long_text;
    }

    public void SendNotification(int secs)
    {
        // The id is always 1, and the color, flags, icon name and inexact mode are fixed; only the
        // delay and the text vary between calls.
        MyLocalNotification.SendNotification(1, secs, title, long_text, new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon", MyLocalNotification.NotificationExecuteMode.Inexact);
    }
}
