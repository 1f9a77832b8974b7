/*
 * Buys the next tier of the selected investment on click. If cash covers the tier cost, it deducts
 * the cost and adds the tier's rate to income. It then raises the grade and refreshes the option's
 * text and sprite. Otherwise a warning overlay is shown. Each click also starts a damped shake,
 * and clicks during the shake are ignored.
 */
using UnityEngine;
using System.Collections;

public class PurchaseAction : MonoBehaviour {
	public GameObject blackmask;
	public GameObject text_blast;

	InvestBiz biz;
	bool clicked = false;
	ParticleSystem moneyBurst;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		int indx = InvestBiz.selectedBiz;
		// The option is found by name every frame, so options must be named "Biz Option " plus
		// their index.
		biz = GameObject.Find ("Biz Option " + indx ).GetComponent<InvestBiz>();
		moneyBurst = Camera.main.transform.Find ("Money Burst").GetComponent<ParticleSystem>();
	}

	void OnMouseDown() {
		if (clicked) {
			return;
		}
		StartCoroutine (click ());
		int g = GV.invest_grade [biz.bizIndx];
		// A grade of 3 means all three tiers are already bought.
		if (g < 3) {
			if (biz.cost [g] <= GV.total_cash) {
				GV.invest_rate += biz.rate [g];
				GV.total_cash -= biz.cost [g];
				GameObject newBlast = Instantiate (text_blast) as GameObject;
				newBlast.transform.position = new Vector3 (14.4f, newBlast.transform.position.y, -8f);
				newBlast.GetComponent<TextMesh> ().text = "Invested!";
				GV.invest_grade [biz.bizIndx] ++;
				biz.updateBizText ();
				biz.updateBizSprite ();
				AudioManager.play ("cash");
				moneyBurst.Play();
			} else {
				GameObject alert = Instantiate (blackmask) as GameObject;
				alert.transform.position = new Vector3 (14.4f, 0f, alert.transform.position.z);
				alert.transform.Find ("Warning").GetComponent<TextMesh> ().text = "Not Enough Cash";
			}
		} else {
			GameObject alert = Instantiate (blackmask) as GameObject;
			alert.transform.position = new Vector3 (14.4f, 0f, alert.transform.position.z);
			alert.transform.Find ("Warning").GetComponent<TextMesh> ().text = "Max Upgrade Reached";
		}
	}

	IEnumerator click() {
		clicked = true;
		Vector3 orgpos = transform.position;
		int max_bounce = 20;
		for (int i=0; i<max_bounce; i++) {
			// This is a sine wave with amplitude 3 decaying by e^-0.2 per step. At i = 4 it gives
			// about 3*0.449*0.9996 ≈ 1.35 units of sideways offset.
			float del_x = 3f*Mathf.Exp(-0.2f*i)*Mathf.Sin(0.4f*i);
			transform.position = new Vector3(orgpos.x+del_x, orgpos.y, orgpos.z);
			yield return new WaitForSeconds(0.01f);
		}
		transform.position = orgpos;
		// New clicks are accepted only once the shake has finished.
		clicked = false;
	}
}
