/*
 * Lays ground segments ahead of the runner. It places prefab 15 at start. Each time its x falls
 * behind _MapgenerationPoint, it steps right by _MapPosX at height _MapPosY and spawns one of 20
 * prefabs picked with equal chance.
 */
using UnityEngine;

public class PlatformGenerator : MonoBehaviour {

	/// <summary>
	/// Twenty prefab slots are chosen by number in _randomAI. Any slot can be rolled, so each needs
	/// a prefab assigned.
	/// </summary>
	public GameObject _Map1;
	public GameObject _Map2;
	public GameObject _Map3;
	public GameObject _Map4;
	public GameObject _Map5;
	public GameObject _Map6;
	public GameObject _Map7;
	public GameObject _Map8;
	public GameObject _Map9;
	public GameObject _Map10;
	public GameObject _Map11;
	public GameObject _Map12;
	public GameObject _Map13;
	public GameObject _Map14;
	public GameObject _Map15;
	public GameObject _Map16;
	public GameObject _Map17;
	public GameObject _Map18;
	public GameObject _Map19;
	public GameObject _Map20;

	/// <summary>
	/// Whenever the generator's x is behind this point's x, another segment is added.
	/// </summary>
	public Transform _MapgenerationPoint;

	/// <summary>
	/// These set the spacing between segments and the height every segment uses. From a start x of
	/// 0, segments would land at 7, 14, 21 and so on, at y -3.
	/// </summary>
	public float _MapPosX = 7f;
	public float _MapPosY = -3f;

	// Use this for initialization
	void Start () {

		//	จุดกำเนิด
		transform.position = new Vector3(transform.position.x,_MapPosY,transform.position.z);
		// The first segment is always prefab 15, placed at the start x and _MapPosY.
		Instantiate (_Map15,transform.position, transform.rotation);

	}
	// Update is called once per frame
	void Update () {

		// At most one segment is added per frame, so if the point jumps more than one step ahead,
		// the gap closes over several frames.
		if (transform.position.x < _MapgenerationPoint.transform.position.x) {

			// y is reset to _MapPosY on every step, so the generator's scene height has no effect
			// on later segments.
			transform.position = new Vector3(transform.position.x + _MapPosX,_MapPosY,transform.position.z);

			_randomAI ();
		}
	}
	
	void _randomAI()
	{
		// Integer Random.Range excludes the maximum, so this yields 1 to 20, each with a 1/20
		// chance, and the chain below spawns the matching prefab.
		int _randomMap = Random.Range (1,21);

		if (_randomMap == 1) {
			Instantiate (_Map1, transform.position, transform.rotation);
		}else if (_randomMap == 2) {
			Instantiate (_Map2, transform.position, transform.rotation);
		}else if (_randomMap == 3) {
			Instantiate (_Map3, transform.position, transform.rotation);
		}else if (_randomMap == 4) {
			Instantiate (_Map4, transform.position, transform.rotation);
		}else if (_randomMap == 5) {
			Instantiate (_Map5, transform.position, transform.rotation);
		}else if (_randomMap == 6) {
			Instantiate (_Map6, transform.position, transform.rotation);
		}else if (_randomMap == 7) {
			Instantiate (_Map7, transform.position, transform.rotation);
		}else if (_randomMap == 8) {
			Instantiate (_Map8, transform.position, transform.rotation);
		
		}else if (_randomMap == 9) {
			Instantiate (_Map9, transform.position, transform.rotation);
		}else if (_randomMap == 10) {
			Instantiate (_Map10, transform.position, transform.rotation);

		}else if (_randomMap == 11) {
			Instantiate (_Map11, transform.position, transform.rotation);
		}else if (_randomMap == 12) {
			Instantiate (_Map12, transform.position, transform.rotation);
		}else if (_randomMap == 13) {
			Instantiate (_Map13, transform.position, transform.rotation);
		}else if (_randomMap == 14) {
			Instantiate (_Map14, transform.position, transform.rotation);

		}else if (_randomMap == 15) {
			// Prefab 15 is also the starting segment, so it can appear again anywhere in the run.
			Instantiate (_Map15, transform.position, transform.rotation);
		}else if (_randomMap == 16) {
			Instantiate (_Map16, transform.position, transform.rotation);


		}else if (_randomMap == 17) {
			Instantiate (_Map17, transform.position, transform.rotation);

		}else if (_randomMap == 18) {
			Instantiate (_Map18, transform.position, transform.rotation);

		}else if (_randomMap == 19) {
			Instantiate (_Map19, transform.position, transform.rotation);

		}else if (_randomMap == 20) {
			Instantiate (_Map20, transform.position, transform.rotation);

		}


	}
}
