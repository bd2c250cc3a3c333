/*
 * Static event bus keyed by name. Listeners register a callback tied to a GameObject, and
 * InvokeEvent calls each callback for that name in registration order with the sender.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EventDispatcher{
	struct Event{
		public GameObject reciever;
		public Action<object> eventListener;

	}
	static Dictionary<string, List<Event>> eventListeners = new Dictionary<string, List<Event>>();

	public static void RegisterEvent(string eventName, GameObject reciever, Action<object> processor){
		if(!eventListeners.ContainsKey(eventName)){
			eventListeners.Add(eventName, new List<Event>());
		}
		// Registering the same receiver twice adds two entries, so its callback then runs twice.
		eventListeners[eventName].Add(new Event(){reciever = reciever, eventListener = processor});
	}
	public static void UnregisterEvent(string eventName, GameObject reciever){
		if(eventListeners.ContainsKey(eventName)){
			eventListeners[eventName].RemoveAll(e=>e.reciever == reciever);
		}
	}
	public static void InvokeEvent(string eventName, object sender = null){
		if(eventListeners.ContainsKey(eventName)){
			// Destroyed GameObjects compare equal to null in Unity, so their listeners are pruned
			// before dispatch.
			eventListeners[eventName].RemoveAll(e=>e.reciever == null);
			for(int i = 0; i < eventListeners[eventName].Count; i ++){
				eventListeners[eventName][i].eventListener(sender);
			}
		}
	}


}
