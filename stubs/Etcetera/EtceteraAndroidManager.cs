// Stand-in for the Etcetera plugin: the events that carry the device's answers, each with the call that raises it.
using System;

public class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;
	public static event Action askForReviewDontAskAgainEvent;
	public static event Action askForReviewRemindMeLaterEvent;
	public static event Action askForReviewWillOpenMarketEvent;

	public static void alertButtonClicked(string button)
	{
		EtceteraAndroid.dialog = null;
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
	}

	public static void askForReviewDontAskAgain()
	{
		Answer(askForReviewDontAskAgainEvent);
	}

	public static void askForReviewRemindMeLater()
	{
		Answer(askForReviewRemindMeLaterEvent);
	}

	public static void askForReviewWillOpenMarket()
	{
		Answer(askForReviewWillOpenMarketEvent);
	}

	static void Answer(Action answer)
	{
		EtceteraAndroid.dialog = null;
		if (answer != null) answer();
	}
}
