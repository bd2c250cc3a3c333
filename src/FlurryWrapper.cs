using UnityEngine;

#if UNITY_ANDROID
using System.Collections.Generic;
public class FlurryWrapper {
		public static void Init(string key){
        FlurryAndroid.setContinueSessionMillis(500000L);
        FlurryAndroid.setLogEnabled(true);
		FlurryAndroid.onStartSession(key, true, true);
	}
	public static void LogEvent(string eventName, Dictionary<string, string> data){
		FlurryAndroid.logEvent (eventName, data);
	}
	public static void EndSession(){
		FlurryAndroid.onEndSession ();
	}
	public static void MethodSample(){
	}
}
#elif UNITY_IOS
using System.Collections.Generic;
public class FlurryWrapper{
	public static void Init(string key){
		
	}
	public static void LogEvent(string eventName, Dictionary<string, string> data){

	}
	public static void EndSession(){

	}
}
#else
using System.Collections.Generic;
public class FlurryWrapper{
	public static void Init(string key){

	}
	public static void LogEvent(string eventName, Dictionary<string, string> data){

	}
	public static void EndSession(){

	}
		public static void MethodSample(){
		}
}
#endif
