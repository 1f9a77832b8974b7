/*
 * One gem on the board. Start gives it a random colour type and sprite and sizes it from
 * PlayController.t_size. It then grows from zero scale through Enlarge. While GV.state is play and
 * the left button is held, hovering extends or trims the shared chain in PlayController.linked. A
 * tile may join only if it has the same type as the chain's last tile and is its neighbour.
 * GetIndex sets the grid indices that Drop and isNeighbour read, and Vanish and Drop animate
 * removal and falling.
 */
using UnityEngine;
using System.Collections;

public class Tile : MonoBehaviour {
	public Sprite[] sprite_type;
	public GameObject explosion;
	
	[HideInInspector]
	public int type, idx_i, idx_j; //type:色。idx_i,idx_j:行と列の数
	[HideInInspector]
	public Vector3 max_scale; //拡大後の大きさ
	//親オブジェクトに格納されているコンポーネント
	private SpriteRenderer ren;
	private bool selected; //連鎖して選ばれているかどうか
	private GameObject glow; //色のついた枠
	private TextMesh label; //レベルを表す数字
	
	void Start() {
		//親オブジェクトに貼り付けられているコンポーネントたちの取得
		ren=gameObject.GetComponent<SpriteRenderer>();
		glow=transform.Find("Glow").gameObject;
		label=transform.Find("Text").GetComponent<TextMesh>();
		
		ren.castShadows=true; //影の描画に関する設定
		ren.receiveShadows=true;
		type=Random.Range(0,sprite_type.Length);
		ren.sprite=sprite_type[type];
		//transform.localScale.zはEnlargeアニメーションで変化させない値の取得
		float max_lscale=PlayController.t_size/2;
		max_scale=new Vector3(max_lscale,max_lscale,transform.localScale.z);
		
		transform.localScale=Vector3.zero;
		//最初は何もない状態から徐々に宝石が見えてくるように表現
		StartCoroutine(Enlarge());
	}
	
	void Update() {
		// At grade 0 the label is left as it is; from grade 1 it shows grade+1, so grade 2 shows
		// "3".
		if (GV.upgrade_grade[type]>0) {
			label.text=(GV.upgrade_grade[type]+1).ToString();
		}
	}
	
	/// <summary>
	/// The x coordinate depends only on i (map_x[i]), while y comes from map_y[i,j].
	/// </summary>
	public void GetIndex(int i, int j) {
		idx_i = i;
		idx_j = j;
		//x,y座標を格納した配列の添字(i,j)から宝石の座標を取得して格納する
		transform.position=new Vector3(PlayController.map_x[i], PlayController.map_y[i,j], transform.position.z);
	}
	
	//マウスカーソルが宝石の上にあって左クリックを押していたら連鎖に加える
	public void OnMouseOver() {
		if (GV.state!=GV.STATE.play) return;
		if (!Input.GetMouseButton(0)) return;
		int links=PlayController.linked.Count;
		//このオブジェクトが連鎖していなければ
		if (!selected) {
			// An empty chain accepts any tile with no colour or adjacency check.
			if (links!=0) {
				Tile prev=PlayController.linked[links-1].GetComponent<Tile>(); //前のリンクのTile
				if (prev.type!=type) return; //前のリンクのTileのtype(色)と違う時
				//前のリンクのTileとこのTileが隣同士でなければ
				if (!isNeighbour(prev.idx_i, prev.idx_j, idx_i, idx_j)) return;
			}
			selected=true;
			// Chained tiles shrink to 80% of max_scale; Restore returns them to full size.
			transform.localScale=0.8f*max_scale;
			glow.SetActive(true);
			//末尾にこのtileを追加
			PlayController.linked.Add(gameObject);
			AudioManager.play("chip");
		//このオブジェクトが連鎖していたら
		} else {
			int i=PlayController.linked.IndexOf(gameObject); //何番目かわかる
			//前回加えたリンクがこのTileではなくもっと前だったら
			if (i<links-1) {
				for(int j=links-1; j>=i+1; j--) { //このtileより後のtileを末尾から順に
					PlayController.linked[j].GetComponent<Tile>().Restore();
					PlayController.linked[j].transform.Find("Glow").gameObject.SetActive(false);
					PlayController.linked.RemoveAt(j); //j番目のtileを切り離す
				}
			}
		}
	}
	
	//この宝石を連鎖していない状態にする
	public void Restore() {
		selected=false;
		transform.localScale=max_scale;
	}
	
	//生成時のサイズ大きさを0から最大値まで増加させるアニメーション
	public IEnumerator Enlarge() {
		//Random.Range指定した値からランダムに値取得
		yield return new WaitForSeconds(Random.Range(0f,0.2f));
		for(int i=1;i<=10;i++) {
			transform.localScale=max_scale*(i*0.1f);
			yield return null; //次のフレームまで待機
		}
	}
	
	//tileが消える演出
	public IEnumerator Vanish() {
		Vector3 org=transform.position, diff;
		float sgn=1;
		GetComponent<ParticleSystem>().Play();
		transform.Find("Spotlight").light.enabled=true;
		Instantiate(explosion, transform.position, Quaternion.identity);
		glow.SetActive(false);
		//x+yが偶数なら回転方向を逆にする
		if ((idx_i+idx_j) %2==0) sgn=-1;
		// This runs 89 steps of 0.02 s, about 1.8 s. The radius grows linearly with i while the
		// angle advances 0.05π per step, tracing a spiral.
		for(int i=1; i<90; i++) {
			diff=new Vector3(sgn*0.15f*i*Mathf.Sin(i*0.05f*Mathf.PI), 0.15f*i*Mathf.Cos(i*0.05f*Mathf.PI), org.z-4);
			transform.position=org+diff;
			yield return new WaitForSeconds(0.02f);
		}
		ren.enabled=false;
		GetComponent<ParticleSystem>().Stop();
		// The object, with the particles it already emitted, stays alive 2 seconds after the
		// sprite is hidden.
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
	
	//tileが落ちる演出
	public IEnumerator Drop() {
		Vector3 np=transform.position;
		float tgt_y=PlayController.map_y[idx_i, idx_j]; //目的座標のy座標
		float step=PlayController.t_size/4;
		// Moves a quarter tile every 0.01 s while another step would stay above the target, then
		// snaps exactly onto it. A tile already at or below the target just snaps.
		while(np.y-step>tgt_y) {
			np.y-=step;
			transform.position=np;
			yield return new WaitForSeconds(0.01f);
		}
		np.y=tgt_y;
		transform.position=np;
	}
	
	//指定された2つの宝石が隣同士かどうか
	private bool isNeighbour(int i1, int j1, int i2, int j2) {
		int a=i1;
		int b=j1+1;
		if (i2==a && j2==b) return true;
		b=j1-1;
		if (i2==a && j2==b) return true;
		a=i1-1;
		b=j1-1+i1%2;
		if (i2==a && j2==b) return true;
		b=j1+i1%2;
		if (i2==a && j2==b) return true;
		a=i1+1;
		b=j1-1+i1%2;
		if (i2==a && j2==b) return true;
		b=j1+i1%2;
		if (i2==a && j2==b) return true;
		return false;
	}
}
