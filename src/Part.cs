/*
 * Fragment that drifts in a random direction in the XY plane and fades out, its alpha falling as
 * one minus the square of the elapsed fraction.
 */
using UnityEngine;

public class Part : MonoBehaviour {

	public float speed;
	public float time;
	public Color col;

	public SpriteRenderer rend;
	Vector3 dir;
	float timer;
	// Use this for initialization
	void Start () {
		timer = 0;
		dir = UnityEngine.Random.insideUnitSphere;
		dir.z = 0;
		dir.Normalize();
		rend.color = col;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(dir * speed * Time.deltaTime);
		timer += Time.deltaTime;
		if(timer > time){
			GameObject.Destroy(this.gameObject);
		}else{
			var c = rend.color;
			// e.g. halfway through its time, alpha is 0.75.
			c.a = 1 - (timer/time)*(timer/time);
			rend.color = c;
		}
	}
}
