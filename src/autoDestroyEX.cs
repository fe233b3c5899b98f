using UnityEngine;

public class autoDestroyEX : MonoBehaviour {

	public float _time;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, _time);
	
	}

}
