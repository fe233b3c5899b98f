/*
 * Drifts the bonus along x. While the primary button is held, it casts a 3D ray from the mouse up
 * to 100 units and spawns an effect on each frame that the ray hits this object's own collider.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {

	public GameObject _EX1;
	public float _speed= 0.5f;
	public static int _bonusScore=0;

	void Update () {
		transform.Translate (_speed * Time.deltaTime, 0, 0);

		if (Input.GetMouseButton (0)) {
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		Debug.DrawRay( ray.origin, ray.direction*100, Color.green );
		RaycastHit hit; 

		if( !Physics.Raycast( ray, out hit, 100 ) ){
				print ("Air");
				return;	}
			if ( hit.transform == transform ){
					Instantiate (_EX1, transform.position, _EX1.transform.rotation);
				}
		}
	}
}
