/*
 * Moves the green bomb along x at _speed units per second. A player touch sets a timer to 1, and
 * while it counts down every axis of the scale loses one unit per second.
 */
using UnityEngine;

public class BombGreen : MonoBehaviour {

	public float _speed= -3.0f;
	private float _scaleBomb;


	void Update () {
		transform.Translate (_speed * Time.deltaTime, 0, 0);

		if(_scaleBomb>0){
			_scaleBomb -= 1.0f*Time.deltaTime;
			transform.localScale -= new Vector3(1*Time.deltaTime,1*Time.deltaTime,1*Time.deltaTime);}
		else if(_scaleBomb>=1){
			_scaleBomb=1;}
		
	}

	void OnTriggerEnter2D (Collider2D _trigger) {
		if (_trigger.tag == "Player") {
			_scaleBomb=1;
		}
	}
}
