/*
 * Tapping the object named Bonus(Clone), found with a 3D raycast, shows a Unity ad and destroys
 * the bonus. A finished ad sets the shared _paraBonus to 1, which ChaControl turns into the speed
 * bonus. A skipped or failed ad sets it to 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityRewardAds : MonoBehaviour {

	public static int _paraBonus;



	void Update () {
		if (Input.GetMouseButton (0)) {
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			Debug.DrawRay( ray.origin, ray.direction*100, Color.green );
			RaycastHit hit;
			
			if( !Physics.Raycast( ray, out hit, 100 ) ){
				print ("Air");
				return;	}
			
			if(hit.collider.name == "Bonus(Clone)"){
				_showAds();
				
				// The bonus is destroyed even when no ad was ready, and in that case the flag is
				// not changed.
				Destroy ( hit.transform.gameObject);
			}
		}

	}


	public void _showAds(string _zone = "")
	{
		// An empty zone is passed on as null.
		if (string.Equals(_zone, string.Empty))
		{
			_zone = null;
		}
		
		ShowOptions _options = new ShowOptions ();
		_options.resultCallback = _AdCallback;
		
		if (Advertisement.IsReady (_zone))
			Advertisement.Show (_zone, _options);
	}

	private void _AdCallback (ShowResult _Result)
	{
		switch(_Result)
		{
		case ShowResult.Finished:
			_paraBonus =1;//received
			break;
			
		case ShowResult.Skipped:
			_paraBonus =0;
			break;
			
		case ShowResult.Failed:
			_paraBonus =0;
			break;

		}
	}
}
