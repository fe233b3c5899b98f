/*
 * Keeps the camera 2 units right of and above the Player-tagged object. That object is looked up
 * 0.01 s after start, and until it is found Update does nothing.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {


	private GameObject _MyCha;

	void Start () {
		Invoke ("_FindCha", 0.01f);
	}

	void _FindCha()
	{
		_MyCha = GameObject.FindWithTag ("Player");//หาตัวละครที่ปลดล็อคแล้ว
	}

	void Update () {
		if (_MyCha == null) {
			return;
		}
		transform.position = new Vector3 (_MyCha.transform.position.x + 2.0f, _MyCha.transform.position.y+2.0f, transform.position.z);
	}
}
