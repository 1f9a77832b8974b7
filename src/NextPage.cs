/*
 * Moves the panel to the next page when this object is clicked, or after any left drag that ends
 * more than 30% of the screen width to the left of its start.
 */
using UnityEngine;
 
public class NextPage : MonoBehaviour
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
			// The swipe is measured anywhere on the screen, not only over this object.
			if (mD.x - mU.x > Screen.width * 0.3) {
				panel.GetComponent<PanelControl>().NextPage();	
			}
		}
		
	}
	
	void OnMouseDown() {
		panel.GetComponent<PanelControl>().NextPage();
	}
}
