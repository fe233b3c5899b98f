/*
 * Holds a Bonus object reference, and its per-frame update does nothing.
 */
using UnityEngine;

public class BTControl : MonoBehaviour {

	public GameObject _Bonus;



	void Update () {
	
	}






}
