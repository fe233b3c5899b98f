/*
 * Each public method plays one assigned clip once through this object's AudioSource, using
 * PlayOneShot so overlapping calls mix instead of cutting each other off.
 */
using UnityEngine;

public class soundAnimation : MonoBehaviour {

	public AudioClip _foot;
	public AudioClip _jump;
	public AudioClip _gug;
	
	public void _PlayFoot()
	{
		GetComponent<AudioSource> ().PlayOneShot(_foot);
	}
	
	public void _PlayJump()
	{
		GetComponent<AudioSource> ().PlayOneShot(_jump);
	}
	
	public void _PlayGug()
	{
		GetComponent<AudioSource> ().PlayOneShot(_gug);
	}
	
}
