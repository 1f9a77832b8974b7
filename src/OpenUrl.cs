using UnityEngine;
 
public class OpenUrl : MonoBehaviour
{
	public string url;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens url with the platform handler on every tap.
	/// </summary>
	void OnMouseDown() {
		Application.OpenURL(url);
	}
}
