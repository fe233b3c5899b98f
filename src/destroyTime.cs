/*
 * Destroys its object after TimeBegin seconds, 10 by default, counted down frame by frame.
 */
using UnityEngine;

public class destroyTime : MonoBehaviour {

	public float TimeBegin=10.0f;

	void Update () {

		if (TimeBegin > 0.0f) {
			TimeBegin -= Time.deltaTime;
		} else if (TimeBegin <= 0.0f) {
			TimeBegin = 10.0f;
			Destroy(gameObject);
		}
	}
}
