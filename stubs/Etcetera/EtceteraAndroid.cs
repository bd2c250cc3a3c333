// Stand-in for the Etcetera plugin (the device's dialogs and notifications): each dialog is logged and kept as the one
// on screen, and scheduled notifications are kept by id.
using System.Collections.Generic;
using UnityEngine;

public class EtceteraAndroid
{
	/// <summary>
	/// The title of the dialog on screen, or null.
	/// </summary>
	public static string dialog;
	public static Dictionary<int, string> notifications = new Dictionary<int, string>();
	static int lastId;

	public static void initTTS()
	{
		Debug.Log("Etcetera: text to speech ready");
	}

	public static void showProgressDialog(string title, string message)
	{
		Show(title, message);
	}

	public static void hideProgressDialog()
	{
		dialog = null;
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Show(title, message + " [" + positiveButton + "] [" + negativeButton + "]");
	}

	public static void askForReviewNow(string title, string message, bool otherMarket)
	{
		Show(title, message);
	}

	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		notifications[++lastId] = title + ": " + subtitle;
		Debug.Log("Etcetera: notification " + lastId + " in " + secondsFromNow + " s: " + subtitle);
		return lastId;
	}

	public static void cancelNotification(int id)
	{
		notifications.Remove(id);
	}

	public static void checkForNotifications()
	{
		Debug.Log("Etcetera: " + notifications.Count + " notifications scheduled");
	}

	public static void cancelAllNotifications()
	{
		notifications.Clear();
	}

	static void Show(string title, string message)
	{
		dialog = title;
		Debug.Log("Etcetera: dialog " + title + ": " + message);
	}
}
