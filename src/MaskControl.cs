/*
 * Removes this mask when it is clicked, but clicks are ignored for the first waitTime seconds
 * after it starts.
 */
using UnityEngine;
using System.Collections;
 
public class MaskControl : MonoBehaviour
{
	public float waitTime = 0.5f;
	
	private bool can_click;
 
	// Use this for initialization
	void Start () {
		StartCoroutine(allowClick());
	}
	
	private IEnumerator allowClick() {
		yield return new WaitForSeconds(waitTime);
		can_click = true;
	}
 
	void OnMouseDown() {
		if (can_click) Destroy(gameObject);	
	}
}
