/*
 * Shatter effect that tints its parts with the popped ball's colour and destroys itself after time
 * seconds.
 */
using UnityEngine;

public class Cracker : MonoBehaviour {

	public Color color;
	public Part[] parts;
	float timer;
	public float time = 0.5f;
	public void SetColor(Color c){
		color = c;
		foreach(var p in parts){
			p.col = color;
		}
	}
	void Update(){
		timer += Time.deltaTime;
		if(timer > time){
			GameObject.Destroy(this.gameObject);
		}
	}
}
