/*
 * Game over freezes time and shows the play-again button. Replay restores time, clears the shared
 * score and ad flag, keeps the best stored score, and reloads GamePlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameState : MonoBehaviour {

	public  GameObject _PlayAgainBT;

	private int _lastestScore;
	private int _highScore;


	public void _GameOver()
	{
		Time.timeScale = 0.0f;
		_PlayAgainBT.SetActive (true);
	}

	public void _PlayAgain()
	{
		Time.timeScale = 1.0f;
		B._scoreB=0;
		UnityRewardAds._paraBonus=0;

		// The stored score is still the final one here, because score only copies _scoreB into
		// PlayerPrefs during Update.
		_lastestScore = PlayerPrefs.GetInt ("score");
		_highScore = PlayerPrefs.GetInt ("highScore");
		
		if (_lastestScore > _highScore) {
			PlayerPrefs.SetInt ("highScore", _lastestScore);}

		SceneManager.LoadScene ("GamePlay");
	}



	void LateUpdate()
	{
		_highScore = PlayerPrefs.GetInt ("highScore");
		
		GetComponent<TextMesh> ().text = " "+_highScore;
	}







}
