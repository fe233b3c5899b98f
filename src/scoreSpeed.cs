/*
 * Shows the shared move speed as text on every frame.
 */
using UnityEngine;

public class scoreSpeed : MonoBehaviour {

	void Update () {
		GetComponent<TextMesh>().text = " "+ ChaControl._moveSpeed;
	}
}
