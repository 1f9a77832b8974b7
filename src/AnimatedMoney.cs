/*
 * Loops a floating money label. After a random 0.1 to 0.3 s delay it shows a random amount of $10
 * to $999 (the integer upper bound is excluded) on the text and its Shadow child, rises ten steps
 * of 0.1 units, then rises ten more while alpha drops 0.1 per step to zero. After another random
 * pause it restores full alpha and the starting position and repeats.
 */
using UnityEngine;
using System.Collections;

public class AnimatedMoney : MonoBehaviour {

	TextMesh tm;
	TextMesh shadow;
	Vector3 orgPos;

	float pauseTime  = 0.02f;
	float upward = 0.1f;

	// Use this for initialization
	void Start () {
		tm = this.GetComponent<TextMesh>();
		shadow = this.transform.Find ("Shadow").GetComponent<TextMesh>();
		orgPos = this.transform.position;
		StartCoroutine(anime());
	}

	IEnumerator anime(){
		yield return new WaitForSeconds ( Random.Range(0.1f,0.3f) );
		while(true){
			tm.text = "$"+ Random.Range(10,1000).ToString();
			shadow.text = tm.text;
			//animate up
			for(int i=0; i<10; i++){
				this.transform.position += new Vector3(0, upward, 0);
				yield return new WaitForSeconds(pauseTime);
			}
			
			//animate up invisible
			for(int i=0; i<10; i++){
				this.transform.position += new Vector3(0, upward, 0);
				tm.color -= new Color(0,0,0,0.1f);
				shadow.color -= new Color(0,0,0,0.1f);
				yield return new WaitForSeconds(pauseTime);
			}
			
			//wait for a while
			yield return new WaitForSeconds (Random.Range(0.1f,0.3f));
			tm.color += new Color(0,0,0,1);
			shadow.color += new Color(0,0,0,1);
			this.transform.position = orgPos;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
