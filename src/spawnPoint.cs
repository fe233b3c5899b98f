using UnityEngine;
using System.Collections;

/// <summary>
/// Every 1 to 2 seconds, spawns a random mix of three prefabs at this point. It then moves the
/// point to a random height from 0 to 2.5, which the next cycle uses.
/// </summary>
public class spawnPoint : MonoBehaviour {

	public GameObject _b1;
	public GameObject _b2;
	public GameObject _b3;

	public bool _spawn;

	void Update () {
		if (!_spawn) {
			StartCoroutine (_spawnAI ());
		}
	}

	IEnumerator _spawnAI()
	{
		// _spawn is set before the wait, so Update starts only one coroutine at a time.
		_spawn = true;

		float _randomTime = Random.Range (1f, 2f);
		
		yield return new WaitForSeconds(_randomTime);

		_randomAI();
		
		_randomPosition ();
		
		_spawn = false;
	}
	
	void _randomAI()
	{

		// Each prefab rolls independently: _b1 about half the time, _b2 about 80% and _b3 about
		// 30%. A cycle can therefore spawn none or all three.
		if (Random.value > 0.5) {
			Instantiate (_b1, transform.position, transform.rotation);
		}
		if (Random.value > 0.2) {
			Instantiate (_b2, transform.position, transform.rotation);
		}
		if (Random.value > 0.7) {
			Instantiate (_b3, transform.position, transform.rotation);
		}
	}

	void _randomPosition()
	{
		float _ypoint = Random.Range (0.0f, 2.5f);
		transform.position = new Vector3(transform.position.x,_ypoint,transform.position.z);
	}
	
}
