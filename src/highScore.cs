/*
 * On start, copies the last stored score into the high score key if it is greater. It then shows
 * the stored high score on every LateUpdate.
 */
using UnityEngine;

public class highScore : MonoBehaviour {

	private int _lastestScore;

	private int _highScore;

	void Start () {

		_lastestScore = PlayerPrefs.GetInt ("score");
		_highScore = PlayerPrefs.GetInt ("highScore");
		
		if (_lastestScore > _highScore) {
			PlayerPrefs.SetInt ("highScore", _lastestScore);}


	}

	void LateUpdate () {
		_highScore = PlayerPrefs.GetInt ("highScore");
		
		GetComponent<TextMesh> ().text = " "+_highScore;
	}

}
