/*
 * Initializes Unity Ads at start, then shows a single ad on the first frame one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {
	
	bool show = false;
	
	void Start () {
		Advertisement.Initialize ("YOUR_GAME_ID", false);
	}
	
	void Update () {
		if( show == false && Advertisement.isReady() ){
			show = true;
			Advertisement.Show();
		}
	}
}
