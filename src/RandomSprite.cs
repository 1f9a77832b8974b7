/*
 * Shows a random sprite from the Resources folder named by dir, copies it to the Shadow child, and
 * picks again every rotateRate seconds while the object is active; a pick can repeat the previous
 * sprite.
 */
using UnityEngine;
using System.Collections;

public class RandomSprite : MonoBehaviour {
	
	public string dir;
	public float rotateRate;

	private Sprite[] sprites;
	private SpriteRenderer render;
	private SpriteRenderer shadow;
	// Use this for initialization
	void Start () {
		render = this.GetComponent<SpriteRenderer>();
		shadow = this.transform.Find("Shadow").GetComponent<SpriteRenderer>();
		sprites = Resources.LoadAll<Sprite>(dir);
		StartCoroutine(rotate());
	}
	
	IEnumerator rotate(){
		while(true){
			render.sprite = sprites[ Random.Range(0,sprites.Length) ];
			shadow.sprite = render.sprite;
			yield return new WaitForSeconds(rotateRate);
		}
	}
}
