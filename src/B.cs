/*
 * Moves the object along x at _speed units per second. When the player touches it above speed 15,
 * it spawns an effect, removes itself and adds one to the shared score.
 */
using UnityEngine;

public class B : MonoBehaviour {

	public GameObject _EX1;
	public float _speed= -3.0f;
	public static int _scoreB;


	void Update () {
		transform.Translate (_speed * Time.deltaTime, 0, 0);		
	}

	void OnTriggerEnter2D (Collider2D _trigger) {
		if (_trigger.tag == "Player" && ChaControl._moveSpeed>15.0f) {
			Destroy (gameObject);
			Instantiate (_EX1, transform.position, _EX1.transform.rotation);
			_scoreB ++;
		}
	}
}
