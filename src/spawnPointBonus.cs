/*
 * Spawns one bonus at this point per cycle, then moves the point to a random height from 0 to 2.5.
 */
using UnityEngine;
using System.Collections;

public class spawnPointBonus : MonoBehaviour {

	public GameObject _Bonus;

	public bool _spawn;
	
	void Update () {
		if (!_spawn) {
			StartCoroutine (_spawnAI ());
		}
	}
	
	IEnumerator _spawnAI()
	{
		_spawn = true;
		
		// Both bounds are ints, so the wait is a whole number of seconds from 60 to 119.
		float _randomTime = Random.Range (60, 120);
		
		yield return new WaitForSeconds(_randomTime);
		
		_randomAI();
		
		_randomPosition ();
		
		_spawn = false;
	}
	
	void _randomAI()
	{
		
		// Integer Range(1, 2) always returns 1, so every cycle spawns a bonus.
		int _rdBonus = Random.Range (1, 2);
		
		if (_rdBonus == 1) {

			Instantiate (_Bonus, transform.position, _Bonus.transform.rotation);
		} 
	}
	
	void _randomPosition()
	{
		float _ypoint = Random.Range (0.0f, 2.5f);
		
		
		
		transform.position = new Vector3(transform.position.x,_ypoint,transform.position.z);
	}
	
}
