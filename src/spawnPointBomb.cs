/*
 * While the shared move speed exceeds 5, spawns one bomb every 1 to 4.5 seconds, red or green with
 * equal chance. It then moves the point to a random height from 0 to 2.
 */
using UnityEngine;
using System.Collections;

public class spawnPointBomb : MonoBehaviour {

	public GameObject _Bomb;
	public GameObject _BombGreen;

	public bool _spawn;
	
	void Update () {
		// The speed check only gates starting a cycle. Once a cycle is waiting, its bomb spawns
		// even if the speed has dropped.
		if (!_spawn && ChaControl._moveSpeed > 5.0f) {
			StartCoroutine (_spawnAI ());
		}
	}
	
	IEnumerator _spawnAI()
	{
		_spawn = true;
		
		float _randomTime = Random.Range (1.0f, 4.5f);

		
		yield return new WaitForSeconds(_randomTime);
		


		_randomAI ();
		
		_randomPosition ();
		
		_spawn = false;
	}
	
	void _randomAI()
	{
		// Integer Range excludes 3, so this is 1 or 2.
		int _rdBomb = Random.Range (1, 3);
		
		if (_rdBomb == 1 ) {
			Instantiate (_Bomb, transform.position, _Bomb.transform.rotation);
		} else if (_rdBomb == 2) {
			// The green bomb uses the red prefab's rotation.
			Instantiate (_BombGreen, transform.position, _Bomb.transform.rotation);
		}
	}
	
	void _randomPosition()
	{
		float _ypoint = Random.Range (0.0f, 2f);
		
		transform.position = new Vector3 (transform.position.x,_ypoint,transform.position.z);
	}
	
}
