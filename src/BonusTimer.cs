/*
 * While the ad bonus flag is 1, forces the shared move speed to 20 on every frame.
 */
using UnityEngine;

public class BonusTimer : MonoBehaviour {

	public float TimeBegin =5.0f;

	void Update () {

		if (UnityRewardAds._paraBonus == 1) {
			TimeBegin += Time.deltaTime;
			ChaControl._moveSpeed=20.0f;
			TimeBegin=0;
		}
	
	}
}
