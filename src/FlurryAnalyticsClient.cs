/*
 * Starts an analytics session with the Android or iOS key for the running platform, and ends the
 * session when this object is destroyed.
 */
using UnityEngine;

public class FlurryAnalyticsClient : MonoBehaviour
{
    public string androidId;
    public string iosId;
    void Start()
    {
		if(UnityEngine.Application.platform == RuntimePlatform.Android){
			FlurryWrapper.Init(androidId);
		}else if(UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer){
			FlurryWrapper.Init(iosId);
		}
    }

	void OnDestroy(){
		FlurryWrapper.EndSession ();
	}
}
