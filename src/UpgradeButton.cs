/*
 * One upgrade track for tile colour upgradeIndx, with 24 grades in 8 tools of 3 levels. Start
 * builds the value and cost tables and restores GV.upgrade_grade and GV.tile_val from saved data
 * or resets them. OnMouseDown buys the next grade if GV.total_cash covers its cost.
 * updateUpgradeText shows what the next purchase gives.
 */
using UnityEngine;
using System.Collections;

public class UpgradeButton : MonoBehaviour {
	public int upgradeIndx;
	public Sprite[] tool;
	public GameObject blackmask;
	public GameObject text_blast;
	
	private float[] gem_value;
	private float[] cost;
	private int total_grade;
	private string[] upgradeName;
	private TextMesh detail;
	private TextMesh lvl;
	private SpriteRenderer ren;
	private Transform prog;
	private ParticleSystem moneyBurst;
	private bool clicked;
	
	void Start() {
		//親オブジェクトに貼り付けられているコンポーネントたちの取得
		detail=transform.Find("Detail").GetComponent<TextMesh>();
		lvl=transform.Find("Level").GetComponent<TextMesh>();
		ren=transform.Find("Icon").GetComponent<SpriteRenderer>();
		prog=transform.Find("progress");
		moneyBurst=Camera.main.transform.Find("Money Burst").GetComponent<ParticleSystem>();
		total_grade=24;
		gem_value=new float[total_grade];
		cost=new float[total_grade];
		//宝石1つの値段
		for (int i=0; i<total_grade; i+=3) {
			gem_value[i]=Mathf.Pow(10,i/3)*GV.turbo;
			gem_value[i+1]=gem_value[i]*2;
			gem_value[i+2]=gem_value[i]*5;
		}
		//アップグレードの費用
		for (int i=0; i<total_grade; i++) {
			// Cost is 10^2.3 × (value/turbo)^1.2 × turbo. With turbo 1, value 10 costs 10^3.5 ≈
			// 3162.
			cost[i]=Mathf.Pow(10, 2.3f+1.2f*Mathf.Log10(gem_value[i]/GV.turbo))*GV.turbo;
		}
		// The first two values are overwritten only after the costs are computed. Costs 0 and 1
		// still use 1 and 2, giving about 200 and 458 for turbo 1.
		gem_value[0]= 2*GV.turbo;
		gem_value[1]= 3*GV.turbo;
		
		// A loaded grade g means g purchases, so the tile value is the last bought one,
		// gem_value[g-1]; grade 0 keeps the base 1×turbo.
		if (GV.load_game==1) {	//load game
			//保存されたアップグレード段階
			int grade=EncryptedPlayerPrefs.GetInt("upgrade_grade_"+upgradeIndx, 0);
			GV.upgrade_grade[upgradeIndx]=grade;
			if (grade > 0) {
				GV.tile_val[upgradeIndx] = gem_value[grade-1];
			} else {
				GV.tile_val[upgradeIndx] = 1*GV.turbo;
			}
		} else {
			GV.upgrade_grade[upgradeIndx]=0; //アップグレードなし
			GV.tile_val[upgradeIndx]=1*GV.turbo;
		}
		
		upgradeName=new string[total_grade/3];
		upgradeName[0]="Pick Axe";
		upgradeName[1]="Explosive";
		upgradeName[2]="Bulldozer";
		upgradeName[3]="Excavator";
		upgradeName[4]="Crusher";
		upgradeName[5]="Driller";
		upgradeName[6]="Shearer";
		upgradeName[7]="Mech Miner";
		updateUpgradeText();
		clicked=false;
	}
	
	//上限に達しておらず資金が足りればアップグレードを購入する
	void OnMouseDown() {
		// clicked stays true for the whole shake coroutine, blocking repeat purchases until it
		// ends.
		if (clicked) return;
		//ボタンを揺らすアニメーションを実行
		StartCoroutine(click());
		int grade=GV.upgrade_grade[upgradeIndx];//アップグレード段階(上限24)
		// grade indexes the next purchase; at 24 every grade is bought.
		if (grade<total_grade) {
			if (cost[grade]<=GV.total_cash) {
				GV.tile_val[upgradeIndx]=gem_value[grade];
				GV.total_cash-=cost[grade];
				GameObject go=Instantiate(text_blast) as GameObject;
				go.transform.position=new Vector3(-14.4f, go.transform.position.y, -8);
				go.GetComponent<TextMesh>().text="Upgraded!";
				GV.upgrade_grade[upgradeIndx]++;
				updateUpgradeText();
				AudioManager.play("cash");
				moneyBurst.Play();
			} else {
				GameObject go=Instantiate(blackmask) as GameObject;
				go.transform.position=new Vector3(-14.4f, 0, go.transform.position.z);
				go.transform.Find("Warning").GetComponent<TextMesh>().text="Not Enough Cash";
			}
		} else {
			GameObject go=Instantiate(blackmask) as GameObject;
			go.transform.position=new Vector3(-14.4f, 0, go.transform.position.z);
			go.transform.Find("Warning").GetComponent<TextMesh>().text="Max Upgrade Reached";
		}
	}
	
	//アップグレードの表示を更新する
	private void updateUpgradeText() {
		string text;
		int grade = GV.upgrade_grade[upgradeIndx]; //アップグレード段階
		// Below the maximum, the text shows the next grade's value and cost. At the maximum it
		// shows the last bought grade, grade-1, with no cost.
		if (grade < total_grade) {
			text = upgradeName[grade/3] + "\n";
			text += "Gem Value: " + MoneyFormat.format(gem_value[grade]) + "\n";
			text += "Cost: " + MoneyFormat.format(cost[grade]);
			// Grade 4 shows "LV 2-2": tool 4/3+1, step 4%3+1.
			lvl.text =string.Concat("LV ",(grade/3)+1, "-", (grade%3)+1);
			ren.sprite = tool[grade/3];
		} else {
			//上限に達した場合は
			text = upgradeName[(grade-1)/3] + "\n";
			text += "Gem Value: " + MoneyFormat.format(gem_value[grade-1]) + "\n";
			lvl.text = "Max";
			ren.sprite = tool[(grade-1)/3];
		}
		detail.text=text;
		// The bar's x scale is the fraction bought, from 0 to 1.
		prog.localScale=new Vector2((float)grade/total_grade,prog.localScale.y);
	}
	
	//クリックした時にボタンを左右に揺らす
	private IEnumerator click() {
		clicked=true;
		Vector3 orgpos=transform.position;
		int max_bounce=20;
		for(int i=0;i<max_bounce;i++) {
			//減衰しながら左右に振動させる
			float del_x=3*Mathf.Exp(-0.2f*i)*Mathf.Sin(0.4f*i);
			transform.position=new Vector3(orgpos.x+del_x, orgpos.y, orgpos.z); //orgposを元にxに振幅を足して位置を変更
			yield return new WaitForSeconds(0.01f);
		}
		transform.position=orgpos; //元の位置に戻して終わり
		clicked=false;
	}
}
