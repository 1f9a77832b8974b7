/*
 * Shows three tutorial pages in turn. Each page fades in over ten frames, waits for a click
 * (OnMouseDown clears can_click), then fades out. The first page is the renderer's starting
 * sprite, the others come from pageSprite[1] and [2]. At the end it stores tutorial_on=0 in GV and
 * EncryptedPlayerPrefs and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {
	public Sprite[] pageSprite;
	private SpriteRenderer ren;
	
	private bool can_click; //クリック処理を許可するかのフラグ
	
	void Start () {
		can_click=false;
		ren=GetComponent<SpriteRenderer>();
		//透明にするため
		ren.color-=new Color(0,0,0,1);
		StartCoroutine(anime());
	}
	
	//説明を順に見せ、クリックしたらフェードアウトで消える
	private IEnumerator anime() {
		for(int i=0; i<10; i++) {
			ren.color+=new Color(0,0,0,0.1f);
			yield return null;
		}
		
		//クリック可能
		can_click=true;
		// Loops each frame until OnMouseDown clears the flag.
		while (can_click) {
			yield return null;
		}
		for(int i=0; i<10; i++) {
			ren.color-=new Color(0,0,0,0.1f);
			yield return null;
		}
		//フェードアウト
		
		transform.position=new Vector3(0,19.2f,transform.position.z);
		yield return new WaitForSeconds(5);
		transform.position=new Vector3(0,0,transform.position.z);
		ren.sprite=pageSprite[1];
		Camera.main.transform.position=new Vector3(0,0,Camera.main.transform.position.z);
		for(int i=0; i<10; i++) {
			ren.color+=new Color(0,0,0,0.1f);
			yield return null;
		}
		
		//クリック可能
		can_click=true;
		while (can_click) {
			yield return null;
		}
		for(int i=0; i<10; i++) {
			ren.color-=new Color(0,0,0,0.1f);
			yield return null;
		}
		//フェードアウト
		
		yield return new WaitForSeconds(0.5f);
		ren.sprite=pageSprite[2];
		Camera.main.transform.position=new Vector3(0,0,Camera.main.transform.position.z);
		for(int i=0; i<10; i++) {
			ren.color+=new Color(0,0,0,0.1f);
			yield return null;
		}
		
		//クリック可能
		can_click=true;
		while (can_click) {
			yield return null;
		}
		for(int i=0; i<10; i++) {
			ren.color-=new Color(0,0,0,0.1f);
			yield return null;
		}
		//フェードアウト
		
		GV.tutorial_on=0;
		EncryptedPlayerPrefs.SetInt("tutorial_on",0);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Clicks count only while can_click is set, so clicks during fades are ignored.
	/// </summary>
	private void OnMouseDown() {
		if (can_click) can_click=false;
	}
}
