/*
 * Once the ball has existed for timeToCheck unpaused seconds, any frame in which it is nearly
 * still at or above the border strip fires GameOver. Clicks pass it to ComboMaker only when it is
 * at or below the strip, or when there is no strip.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	
	void Update () {
		if(!Pause.paused){
			if(timer <= timeToCheck){
				timer += Time.deltaTime;
			}
			if(timer >= timeToCheck){
				if(rigidbody2D.velocity.magnitude <= 0.1f && BorderStrip.current){
					if(transform.position.y >= BorderStrip.current.transform.position.y){
						Debug.Log("GameOver");
						EventDispatcher.InvokeEvent("GameOver", this);
					}
				}
			}
		}
	}

	void OnMouseDown(){
		if(BalanceFormer.loaded == false && Debug.isDebugBuild){
			return;
		}
		if(!Pause.paused){
			if(!BorderStrip.current || transform.position.y <= BorderStrip.current.transform.position.y){
				ComboMaker.current.ApplyCombo(this.gameObject);
			}
		}
	}

	float timer;
	public float timeToCheck = 0.5f;
		
}
