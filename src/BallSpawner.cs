using UnityEngine;

public class BallSpawner : MonoBehaviour {

	public GameObject ball;
	public float timeToSpawn = 1.0f;
	/// <summary>
	/// Balls appear at a random sideways offset within this width, centred on the spawner.
	/// </summary>
	public float width = 1.0f;
	float timer;

	void Update () {
		if(!Pause.paused){
			timer += Time.deltaTime;
			if(timer >= timeToSpawn){
				timer -= timeToSpawn;
				var pos = transform.position + new Vector3(Random.Range(-width/2, width/2), 0, 0);
				GameObject.Instantiate(ball, pos, transform.rotation);
			}
		}
	}
}
