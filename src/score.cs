/*
 * Shows the shared score and saves it to the score key on every frame.
 */
using UnityEngine;

public class score : MonoBehaviour {


	void Update () {
	
		GetComponent<TextMesh> ().text = " "+ B._scoreB;

		PlayerPrefs.SetInt ("score", B._scoreB);
	}
}
