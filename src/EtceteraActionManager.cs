#if UNITY_ANDROID
using UnityEngine;

public class EtceteraActionManager : MonoBehaviour {

	const string APP_ID = "YOUR_APP_ID";
	
	// Use this for initialization
	void Start () {
		EtceteraAndroid.initTTS();
		RegisterEvents();
	}

	private void RegisterEvents()
	{
		EtceteraAndroidManager.alertButtonClickedEvent += HandlealertButtonClickedEvent;
		EtceteraAndroidManager.askForReviewDontAskAgainEvent += HandleaskForReviewDontAskAgainEvent;
		EtceteraAndroidManager.askForReviewRemindMeLaterEvent += HandleaskForReviewRemindMeLaterEvent;
		EtceteraAndroidManager.askForReviewWillOpenMarketEvent += HandleaskForReviewWillOpenMarketEvent;
	}

	void OnDestroy()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= HandlealertButtonClickedEvent;
		EtceteraAndroidManager.askForReviewDontAskAgainEvent -= HandleaskForReviewDontAskAgainEvent;
		EtceteraAndroidManager.askForReviewRemindMeLaterEvent -= HandleaskForReviewRemindMeLaterEvent;
		EtceteraAndroidManager.askForReviewWillOpenMarketEvent -= HandleaskForReviewWillOpenMarketEvent;
	}

	private void HandleaskForReviewWillOpenMarketEvent ()
	{
		EventDispatcher.InvokeEvent("RATE_NOW", this.gameObject);
	}

	private void HandleaskForReviewRemindMeLaterEvent ()
	{
		EventDispatcher.InvokeEvent("RATE_LATER", this.gameObject);
	}

	private void HandleaskForReviewDontAskAgainEvent ()
	{
		EventDispatcher.InvokeEvent("RATE_NEVER", this.gameObject);
	}

	private void HandlealertButtonClickedEvent (string obj)
	{
		if(obj == "Yes")
			EventDispatcher.InvokeEvent("QUIT_YES", this.gameObject);
		if(obj == "No")
			EventDispatcher.InvokeEvent("QUIT_NO", this.gameObject);
	}

	public static void ShowProgressDialog(string title = "", string message = ""){
		EtceteraAndroid.showProgressDialog(title, message);
	}
	
	public static void HideProgressDialog(){
		EtceteraAndroid.hideProgressDialog();
	}

	public static void ShowQuitDialog(){
		EtceteraAndroid.showAlert("Quit" , "Do you want to quit?" , "Yes" , "No");
	}

	public static void ShowRateMe(){
		EtceteraAndroid.askForReviewNow("Do you like this game?",
		                                 "Please review the game if you do!",
		                                 false);
	}

	public static int RegisterNotification(long seconds, string text){
		return EtceteraAndroid.scheduleNotification(seconds, "Bubble Bumble", text, "Bubble Bumble", string.Empty);
	}
	
	public static void RemoveNotification(int id){
		EtceteraAndroid.cancelNotification(id);
	}

	public static void RemoveNotifications(){
		EtceteraAndroid.checkForNotifications();
		EtceteraAndroid.cancelAllNotifications();
	}
}
#endif
