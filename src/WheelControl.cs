/*
 * A roulette wheel. Start randomises its speed (800–1200), per-frame drag (2.5–3.5) and starting
 * angle, and allows clicks after 0.5 s. A click starts the spin; Update turns and slows it. When
 * stopped, the 30° sector under the angle changes GV.invest_rate or GV.total_cash, and the result
 * is saved. Shrink then removes the wheel's parent, shows the result and returns GV.state to play.
 */
using UnityEngine;
using System.Collections;

public class WheelControl : MonoBehaviour {
	private enum STATE {
		idle,
		clickable,
		spinning,
		stop
	};
	public GameObject textblast;
	public GameObject explosion;
	private float angSpeed, drag;
	private AudioSource sound;
	STATE state;
	
	void Start() {
		sound=GetComponent<AudioSource>();
		angSpeed=1000+Random.Range(-200f, 200f);
		drag=3+Random.Range(-0.5f, 0.5f);
		state=STATE.idle;
		StartCoroutine(canSpin());
		transform.Rotate(0,0,Random.Range(-180f, 180f));
	}
	
	//ルーレットをクリックした時に音が鳴って回転開始
	void OnMouseDown() {
		if (state!=STATE.clickable) return;
		state=STATE.spinning;
		sound.Play();
	}
	
	//0.5秒後にクリック可能に状態を変えてクリックを可能にしている
	private IEnumerator canSpin() {
		yield return new WaitForSeconds(0.5f);
		state=STATE.clickable;
	}
	
	private void Update() {
		if (state!=STATE.spinning) return;
		transform.Rotate(0, 0, angSpeed*Time.deltaTime); //1フレーム毎に角度を回す
		// Drag is taken per frame, not per second, so a 1000 speed with drag 3 stops after about
		// 333 frames whatever the frame rate.
		angSpeed-=drag; //1フレームごとに回転速度を減らす
		if (angSpeed<=0) {
			state=STATE.stop;
			sound.Stop();
			float ang=transform.eulerAngles.z;
			// eulerAngles.z lies in [0,360), so 95° gives sector 3, Invest+2%.
			int type=Mathf.FloorToInt(ang/30)%12; //30度ごとに12区分
			string text=string.Empty;
			switch(type) {
				case 0:
					GV.invest_rate*=0.99f;
					text="Invest-1%";
					break;
				case 1:
					GV.invest_rate*=1.01f;
					text="Invest+1%";
					break;
				case 2:
					GV.invest_rate*=0.98f;
					text="Invest-2%";
					break;
				case 3:
					GV.invest_rate*=1.02f;
					text="Invest+2%";
					break;
				case 4:
					GV.invest_rate*=0.95f;
					text="Invest-5%";
					break;
				case 5:
					GV.invest_rate*=1.05f;
					text="Invest+5%";
					break;
				case 6:
					GV.total_cash*=0.99f;
					text="Cash-1%";
					break;
				case 7:
					GV.total_cash*=1.01f;
					text="Cash+1%";
					break;
				case 8:
					GV.total_cash*=0.98f;
					text="Cash-2%";
					break;
				case 9:
					GV.total_cash*=1.02f;
					text="Cash+2%";
					break;
				case 10:
					GV.total_cash*=0.95f;
					text="Cash-5%";
					break;
				case 11:
					GV.total_cash*=1.05f;
					text="Cash+5%";
					break;
			}
			GV.Save();
			StartCoroutine(Shrink(text, type));
		}
	}
	
	//ルーレットを縮小して消し、結果を表示して音を鳴らす
	private IEnumerator Shrink(string text, int id) {
		Vector3 orgScale=transform.parent.localScale;
	  	// Scales the parent 1, 0.8 … 0 over six frames.
	  	for(int i=5; i>=0; i--) {
			transform.parent.localScale=orgScale*(i/5f);
			yield return null;
		}
		Instantiate(explosion, transform.position, Quaternion.identity);
		GameObject tb=Instantiate(textblast) as GameObject;
		tb.transform.position=new Vector3(0,0,-8);
		tb.GetComponent<TextMesh>().text=text;
		GV.state=GV.STATE.play;
		// Odd sectors are the gains, so they get the cash sound.
		if (id%2==1) {
			AudioManager.play("cash");
		} else {
			AudioManager.play("explosion");
		}
		Destroy(transform.parent.gameObject);
	}
}
