/*
 * Drives one investment option, and the static selectedBiz says which option is focused. Start
 * derives three upgrade tiers of cost and income rate from bizIndx, then loads or resets the
 * grade. Update starts or stops a pulsing scale and moves the hand pointer when selectedBiz
 * changes, and a click selects the option. PurchaseAction calls updateBizText and updateBizSprite
 * after an upgrade.
 */
using UnityEngine;
using System.Collections;

public class InvestBiz : MonoBehaviour {
	[HideInInspector]
	public static int selectedBiz = 0;
	
	public int bizIndx;
	public Sprite[] progSprite;
	[HideInInspector]
	public float[] rate;
	[HideInInspector]
	public float[] cost;

	TextMesh bizText;
	TextMesh bizLvl;
	Vector3 max_scale;
	string bizName;
	GameObject hand;

	SpriteRenderer progRen;
	bool focused;

	// Use this for initialization
	void Start () {
		max_scale = transform.localScale;
		bizText = transform.parent.Find ("Purchase").Find("Biz Detail").GetComponent<TextMesh> ();
		bizLvl = transform.parent.Find ("Purchase").Find ("Level").GetComponent<TextMesh> ();
		hand = transform.parent.Find ("hand").gameObject;
		progRen = transform.Find ("progress").GetComponent<SpriteRenderer> ();

		rate = new float[3];
		cost = new float[3];
		switch (bizIndx) {
		case 0: bizName = "Fizzy Drink"; break;
		case 1: bizName = "Tilly Floras"; break;
		case 2: bizName = "Book Quest"; break;
		case 3: bizName = "Gadget Solution"; break;
		case 4: bizName = "Tom's Diner"; break;
		case 5: bizName = "Bunny Travel"; break;
		case 6: bizName = "Grrr Clean Power"; break;
		case 7: bizName = "Robbin Bank"; break;
		case 8: bizName = "Dare2Care Hospital"; break;
		case 9: bizName = "Wenduan Hotel"; break;
		case 10: bizName = "Orion Airline"; break;
		case 11: bizName = "Pearly Black Casino"; break;
		}
		// Calc rate and cost
		cost[0] = 100f * Mathf.Pow(4,bizIndx) * GV.turbo;
		cost[1]	= cost[0]*1.25f;
		cost[2] = cost[0]*2f;
		for(int i=0; i<3; i++) {
			// This simplifies to cost * 10^-2.5, about 0.316% of the cost per second. A 1600 tier
			// returns roughly 5.06/s.
			rate[i] = Mathf.Pow(10, -2.5f + Mathf.Log10(cost[i]/GV.turbo)) * GV.turbo;
		}

		// The grade runs from 0 to 3, where 3 means all three tiers are bought. progSprite
		// therefore needs at least four sprites.
		if (GV.load_game == 1) {
			GV.invest_grade [bizIndx] = EncryptedPlayerPrefs.GetInt ("invest_grade_" + bizIndx, 0);
		} else {
			GV.invest_grade [bizIndx] = 0;
		}
		updateBizSprite();

		// An option that starts selected needs the same focus setup Update performs, plus its
		// detail text.
		if (selectedBiz == bizIndx) {
			focused = true;
			StartCoroutine ("pulse");
			updateBizText();
			hand.transform.position = new Vector3(transform.position.x, transform.position.y, -7f);
		} else {
			focused = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// focused records whether pulse is running, so it is started or stopped only when the
		// selection changes.
		if(selectedBiz == bizIndx) {
			if(!focused) {
				focused = true;
				StartCoroutine("pulse");
				hand.transform.position = new Vector3(transform.position.x, transform.position.y, -7f);
			}
		} else {
			if(focused) {
				focused = false;
				StopCoroutine ("pulse");
				// Stopping mid-pulse leaves a partly grown scale, so the original is restored.
				transform.localScale = max_scale;
			}
		}
	}

	void OnMouseDown() {
		// Clicking the already-selected option does nothing. Otherwise each option's Update reacts
		// to the new selectedBiz.
		if (selectedBiz != bizIndx) {
			AudioManager.play("click");
			selectedBiz = bizIndx;
			updateBizText();
		}
	}

	public void updateBizText() {
		string txt = bizName + "\n";
		int g = GV.invest_grade[bizIndx];
		// At grade 3 there is no next tier, so the text shows the last tier's rate (rate[2]), no
		// cost and "Max".
		if (g < 3) {
			txt += "Return: " + MoneyFormat.format(rate[g]) + "/s\n";
			txt += "Cost: " + MoneyFormat.format(cost[g]);
			bizLvl.text = "Level " + (g + 1);
		} else {
			txt += "Return: " + MoneyFormat.format(rate[g - 1]) + "/s\n";
			bizLvl.text = "Max";
		}
		bizText.text = txt;
	}

	public void updateBizSprite() {
		int g = GV.invest_grade[bizIndx];
		progRen.sprite = progSprite [g];
	}

	/// <summary>
	/// One grow-and-shrink cycle to 1.1x takes about 0.4 s. It restarts itself by name so
	/// StopCoroutine("pulse") can halt it.
	/// </summary>
	IEnumerator pulse() {
		for (int i=1; i<=10; i++) {
			transform.localScale = Vector3.Lerp(max_scale, max_scale*1.1f, (float)i/10);
			yield return new WaitForSeconds(0.02f);
		}
		for (int i=1; i<=10; i++) {
			transform.localScale = Vector3.Lerp(max_scale*1.1f, max_scale, (float)i/10);
			yield return new WaitForSeconds(0.02f);
		}
		StartCoroutine ("pulse");
	}
}
