// Stand-in for the Flurry analytics plugin (the service is not reached): it keeps the open session's key and the
// events logged.
using System.Collections.Generic;
using UnityEngine;

public class FlurryAndroid
{
	/// <summary>
	/// The key of the open session, or null.
	/// </summary>
	public static string session;
	public static List<string> events = new List<string>();
	static bool logEnabled;

	public static void setContinueSessionMillis(long milliseconds) { }

	public static void setLogEnabled(bool enabled)
	{
		logEnabled = enabled;
	}

	public static void onStartSession(string apiKey, bool first, bool second)
	{
		session = apiKey;
		Log("session started");
	}

	public static void onEndSession()
	{
		session = null;
		Log("session ended");
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		events.Add(eventName);
		Log("event " + eventName);
	}

	static void Log(string message)
	{
		if (logEnabled) Debug.Log("Flurry: " + message);
	}
}
