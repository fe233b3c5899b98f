/*
 * Moves this generator rightward in fixed steps whenever it falls behind a reference transform,
 * and spawns one randomly chosen sky prefab at each new spot. Start puts the generator at the
 * fixed height and spawns _Sky15 as the first piece. Update then compares positions each frame and
 * moves before spawning, so each new piece lands one step beyond the last.
 */
using UnityEngine;

public class PlatformSkyGenerator : MonoBehaviour {

    public GameObject _Sky1;
    public GameObject _Sky2;
    public GameObject _Sky3;
    public GameObject _Sky4;
    public GameObject _Sky5;
    public GameObject _Sky6;
    public GameObject _Sky7;
    public GameObject _Sky8;
    public GameObject _Sky9;
    public GameObject _Sky10;
    public GameObject _Sky11;
    public GameObject _Sky12;
    public GameObject _Sky13;
    public GameObject _Sky14;
    public GameObject _Sky15;
    public Transform _SkygenerationPoint;
    public float _SkyPosX = 7f;
    public float _SkyPosY = -3f;


    // Use this for initialization
    void Start () {
        // Only Y is forced to _SkyPosY; X and Z keep the position set in the scene, so the first
        // piece appears wherever the generator was placed horizontally.
        transform.position = new Vector3(transform.position.x, _SkyPosY, transform.position.z);
        Instantiate(_Sky15, transform.position, transform.rotation);
    }
	
	// Update is called once per frame
	void Update () {
        // _SkygenerationPoint must be assigned. The generator advances at most one step per frame,
        // so if the reference moves further than _SkyPosX in a frame, the generator catches up
        // over several frames.
        if (transform.position.x < _SkygenerationPoint.transform.position.x)
        {
            // With x at 0 and _SkyPosX at 7, pieces are spawned at x 7, 14 and 21, and Y is reset
            // to _SkyPosY each time.
            transform.position = new Vector3(transform.position.x + _SkyPosX, _SkyPosY, transform.position.z);
            _randomAI();
        }
	}
    void _randomAI()
    {
        // The integer overload of Random.Range excludes its upper bound, so this gives 1 to 15.
        // Each case below is hit with equal chance, and no default case is reached.
        int RandomNumSky = Random.Range(1, 16);
        switch (RandomNumSky)
        {
            case 1:
                {
                    Instantiate(_Sky1, transform.position, transform.rotation); break;
                }
            case 2:
                {
                    Instantiate(_Sky2, transform.position, transform.rotation); break;
                }
            case 3:
                {
                    Instantiate(_Sky3, transform.position, transform.rotation); break;
                }
            case 4:
                {
                    Instantiate(_Sky4, transform.position, transform.rotation); break;
                }
            case 5:
                {
                    Instantiate(_Sky5, transform.position, transform.rotation); break;
                }
            case 6:
                {
                    Instantiate(_Sky6, transform.position, transform.rotation); break;
                }
            case 7:
                {
                    Instantiate(_Sky7, transform.position, transform.rotation); break;
                }
            case 8:
                {
                    Instantiate(_Sky8, transform.position, transform.rotation); break;
                }
            case 9:
                {
                    Instantiate(_Sky9, transform.position, transform.rotation); break;
                }
            case 10:
                {
                    Instantiate(_Sky10, transform.position, transform.rotation); break;
                }
            case 11:
                {
                    Instantiate(_Sky11, transform.position, transform.rotation); break;
                }
            case 12:
                {
                    Instantiate(_Sky12, transform.position, transform.rotation); break;
                }
            case 13:
                {
                    Instantiate(_Sky13, transform.position, transform.rotation); break;
                }
            case 14:
                {
                    Instantiate(_Sky14, transform.position, transform.rotation); break;
                }
            case 15:
                {
                    Instantiate(_Sky15, transform.position, transform.rotation); break;
                }
        }
    }
}
