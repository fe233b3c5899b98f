/*
 * Shows the bonus countdown from ChaControl.TimeBegin, or 0 while the countdown sits at its full
 * 30.
 */
using UnityEngine;

public class BonusScore : MonoBehaviour {

	void Update () {

		if (ChaControl.TimeBegin >= 30.0f) {
			GetComponent<TextMesh> ().text = " 0";
		} else {
		GetComponent<TextMesh>().text = " "+ChaControl.TimeBegin;
		}

	}
}
