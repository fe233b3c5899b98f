using UnityEngine;

public class DestroyPlatform : MonoBehaviour {

	private GameObject _platformDestructionPoint;

	// Use this for initialization
	void Start () {
		_platformDestructionPoint = GameObject.Find ("PlatformDestructionPoint");
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x < _platformDestructionPoint.transform.position.x) {
			Destroy (gameObject);
		}
	}
}
