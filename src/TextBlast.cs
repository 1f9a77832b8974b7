/*
 * Pop-up text that copies its text into a "Shadow" child every frame. It rises 8 units in 20
 * steps, pauses, shrinks, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class TextBlast : MonoBehaviour {

	private TextMesh shadow;

	// Use this for initialization
	void Start () {
		shadow = transform.Find("Shadow").GetComponent<TextMesh>();
		StartCoroutine(Anime());
	}
	
	// Update is called once per frame
	void Update () {
		shadow.text = GetComponent<TextMesh>().text;
	}
	
	private IEnumerator Anime() {
		for (int i=0; i<20; i++) {
			transform.position = new Vector3(transform.position.x, 
					transform.position.y+.4f, -9f);
			yield return new WaitForSeconds(.01f);
		}
		yield return new WaitForSeconds(.3f);
		for (int i=0; i<20; i++) {
			// After 20 steps the scale is 0.9^20, about 0.12 of the original.
			transform.localScale *= .9f;
			yield return new WaitForSeconds(.01f);
		}
		Destroy(gameObject);
	}
}
