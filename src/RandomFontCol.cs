using UnityEngine;

/// <summary>
/// Gives the text a new random colour on every frame.
/// </summary>
public class RandomFontCol : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float R = Random.Range (0f, 1f);
		float G = Random.Range (0f, 1f);
		float B = Random.Range (0f, 1f);
		gameObject.GetComponent<TextMesh> ().color = new Color (R, G, B);
	}
}
