/*
 * Moves the panel back a page when this object is clicked, or after any left drag that ends more
 * than 30% of the screen width to the right of its start.
 */
using UnityEngine;
 
public class PrevPage : MonoBehaviour
{
		public GameObject panel;
		private Vector3 mD = Vector3.zero;
		private Vector3 mU = Vector3.zero;
		
		// Update is called once per frame
		void Update () {
			if (Input.GetMouseButtonDown(0)) {
				mD = Input.mousePosition;
			}
	 
			if (Input.GetMouseButtonUp(0)) {
				mU = Input.mousePosition;
				// This is the mirror of NextPage's test: here release x minus press x must exceed
				// the threshold.
				if (mU.x - mD.x > Screen.width * 0.3) {
					panel.GetComponent<PanelControl>().PrevPage();
				}
			}
		}
		
		void OnMouseDown() {
			panel.GetComponent<PanelControl>().PrevPage();
		}
}
