// Stand-in for the phone's local notifications plugin: a notification is logged and kept as
// scheduled under its id; one with the same id replaces it.
using System.Collections.Generic;
using UnityEngine;

public static class MyLocalNotification
{
	public enum NotificationExecuteMode { Inexact }

	/// <summary>Scheduled notifications by id, for the host.</summary>
	public static readonly Dictionary<int, (long delay, string title, string message)> scheduled = new Dictionary<int, (long, string, string)>();

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		scheduled[id] = (delay, title, message);
		Debug.Log($"[notifications] #{id} in {delay} s: {title}: {message}");
	}
}
