/*
 * Opens a developer's store page when this object is clicked. Start fills a table with one row per
 * developer and one column per store, in the order iOS, Google, Amazon; OnMouseDown picks the row
 * from developer and the column from GV.appstore.
 */
using UnityEngine;

public class OpenStore : MonoBehaviour {

	public string developer;

	private string[,] url;

	// Use this for initialization
	void Start () {
		url = new string[2,3];
		url [0,0] = "https://itunes.apple.com/sg/artist/morgan-reyes/id000000001";
		url [0,1] = "https://play.google.com/store/apps/developer?id=Morgan+Reyes";
		url [0,2] = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Morgan%20Reyes&node=2350149011";
		
		url [1,0] = "https://itunes.apple.com/sg/artist/dana-whitfield/id000000002";
		url [1,1] = "https://play.google.com/store/apps/developer?id=BlueHarborGames";
		url [1,2] = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=BlueHarborGames&node=2350149011";
	}

	void OnMouseDown () {
		// Any developer value other than "garnevio" opens the second row of links.
		if (developer == "garnevio") {
			if (GV.appstore == GV.STORE.ios) {
				Application.OpenURL (url [0, 0]);
			} else if (GV.appstore == GV.STORE.google) {
				Application.OpenURL (url [0, 1]);
			} else if (GV.appstore == GV.STORE.amazon) {
				Application.OpenURL (url [0, 2]);
			} else {
				// For any other store setting, Random.Range(0, 2) with integers yields 0 or 1, so
				// only the first two links of the row can be chosen.
				Application.OpenURL (url [0, Random.Range (0, 2)]);
			}
		} else {
			if (GV.appstore == GV.STORE.ios) {
				Application.OpenURL (url [1, 0]);
			} else if (GV.appstore == GV.STORE.google) {
				Application.OpenURL (url [1, 1]);
			} else if (GV.appstore == GV.STORE.amazon) {
				Application.OpenURL (url [1, 2]);
			} else {
				Application.OpenURL (url [1, Random.Range (0, 2)]);
			}
		}
	}

}
