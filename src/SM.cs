/*
 * Plays one of four clips through the object's AudioSource: one for each of the 1, 5 and 10 point
 * scores, and one for game over.
 */
using UnityEngine;

public class SM : MonoBehaviour {

	public AudioClip _sound1;
	public AudioClip _sound5;
	public AudioClip _sound10;
	public AudioClip _gameOver;

	public void _Play1()
	{
		GetComponent<AudioSource> ().PlayOneShot(_sound1);
	}

	public void _Play5()
	{
		GetComponent<AudioSource> ().PlayOneShot(_sound5);
	}

	public void _Play10()
	{
		GetComponent<AudioSource> ().PlayOneShot(_sound10);
	}

	public void _PlayGameOver()
	{
		GetComponent<AudioSource> ().PlayOneShot(_gameOver);
	}

}
