/*
 * Builds the detail lines of the credits, separated by blank lines, and writes them once in Start
 * to this object's TextMesh.
 */
using UnityEngine;

public class CreditDetailText : MonoBehaviour {

	private TextMesh tm;

	// Use this for initialization
	void Start () {
		tm = this.GetComponent<TextMesh>();

		string str = "\nMorgan Reyes";
		str += "\n\n\nDana Whitfield";

		str += "\n\n\nKevin MacCleod";
		str += "\nwww.incompetech.com";
		str += "\nwww.freesound.org";

		tm.text = str;
	}
	
}
