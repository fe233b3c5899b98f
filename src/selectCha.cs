/*
 * Activates the assigned character object when the scene starts.
 */
using UnityEngine;

public class selectCha : MonoBehaviour {

	public GameObject _cha1;

	void Start () {
	
		_cha1.SetActive (true);
	}
	

}
