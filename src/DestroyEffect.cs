/*
 * Answers the Remove message by spawning the effect in this object's colour at its position, then
 * destroying this object.
 */
using UnityEngine;

public class DestroyEffect : MonoBehaviour {

	public GameObject effect;
	public RandomColor randomCol;

	void Remove(){
		var exemp = (GameObject)GameObject.Instantiate(effect, transform.position, transform.rotation);
		exemp.GetComponent<Cracker>().SetColor(randomCol.color);
		GameObject.Destroy(this.gameObject);
	}
}
