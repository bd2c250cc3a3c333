/*
 * Enlarges the view by etalon divided by the camera aspect, e.g. aspect 0.5 gives 1.333;
 * orthographic cameras change only below 0.7, perspective cameras at any aspect.
 */
using UnityEngine;

public class AspectHelper : MonoBehaviour {
	public Camera targetCamera;
	private float etalon = 0.6666667f;
	// Use this for initialization
	void Awake () {
		if(targetCamera.aspect < 0.7){
			var scale = etalon/targetCamera.aspect;
			if(targetCamera.isOrthoGraphic){
				targetCamera.orthographicSize *= scale;
			}
		}
		if(!targetCamera.isOrthoGraphic){
			var scale = etalon/targetCamera.aspect;
			targetCamera.fieldOfView *= scale;
		}
	}
}
