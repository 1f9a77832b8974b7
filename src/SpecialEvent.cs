/*
 * Drives a floating event token launched by EventLauncher. launch picks an event id and sprite,
 * then starts the helix path from above or below the screen. Holding the mouse on the token during
 * play triggers it once. The wheel event opens the lucky wheel; the others scale total cash by a
 * percentage, count as a bad or good event, and save. A triggered token shrinks and flashes the
 * main light before being destroyed.
 */
using UnityEngine;
using System.Collections;

public class SpecialEvent : MonoBehaviour {
	public Sprite[] event_sprite;
	public GameObject text_blast;
	public GameObject lucky_wheel;

	/// <summary>
	/// Indices 0 to 2 are bad and 3 to 5 are good; id 6, the wheel, has no entry and never reads
	/// this array.
	/// </summary>
	float[] effect = new float[]{-0.1f, -0.2f, -0.3f, 0.02f, 0.03f, 0.05f};
	int eventID;
	int dir;
	bool touched;
	Light mainLight;

	// Use this for initialization
	void Start () {
		touched = false;
		mainLight = GameObject.Find ("Main light").GetComponent<Light> ();
	}

	public void launch(int type) {
		if (type == 2) {
			eventID = 6;
		} else {
			float R = Random.Range (0f, 1f);
			// Ids 0, 1 and 2 are drawn with 50%, 35% and 15% odds, and good events add 3. For
			// example, a good event with R = 0.9 gets id 5, worth +5%.
			if (R < 0.5) {
				eventID = 0;
			} else if (R > 0.85) {
				eventID = 2;
			} else {
				eventID = 1;
			}
			eventID += 3*type;
		}
		gameObject.GetComponent<SpriteRenderer> ().sprite = event_sprite [eventID];
		// The integer Random.Range excludes its upper bound, so dir is 0 (start at the top) or 1
		// (start at the bottom).
		dir = Random.Range (0, 2);
		float x = Random.Range (-4f, 4f);
		float y = dir == 0 ? 11f : -11f;
		float z = transform.position.z;
		transform.position = new Vector3 (x, y, z);
		StartCoroutine (helix (type));
	}

	void OnMouseOver() {
		// OnMouseOver fires every frame while hovering, so it requires the button to be held, and
		// touched limits it to one trigger.
		if (!Input.GetMouseButton (0)) {
			return;
		}
		if (GV.state != GV.STATE.play) {
			return;
		}
		if (!touched) {
			touched = true;
			StartCoroutine(explosion());
			if(eventID == 6) {
				GV.state = GV.STATE.wheel;
				Instantiate(lucky_wheel);
			} else {
				if (effect[eventID] > 0) {
					AudioManager.play("cash");
				}
				// The cast truncates toward zero, so for example -0.2 shows "-20%" and 0.05 shows
				// "+5%".
				string txt = (int)(effect[eventID]*100) + "%";
				if (effect[eventID] > 0) {
					txt = "+" + txt;
				}
				GameObject newBlast = Instantiate (text_blast) as GameObject;
				newBlast.GetComponent<TextMesh> ().text = txt;
				// For example, 1000 cash hit by the -30% event becomes 700.
				GV.total_cash *= 1f + effect[eventID];
				if (eventID < 3) {
					GV.total_bad_events++;
				} else {
					GV.total_good_events++;
				}
				
				GV.Save();
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Destroyed once it passes the opposite edge at y ±11; a touched one is left to its explosion.
		if(touched) return;
		if(dir == 0) {
			if(transform.position.y < -11) {
				Destroy(gameObject);
			}
		} else {
			if(transform.position.y > 11) {
				Destroy(gameObject);
			}
		}
	}

	IEnumerator helix(int type) {
		float org_time = Time.time;
		float pi = Mathf.PI;
		// Good events start 0.6 s into the path with y advancing 11 units/s. Other types start 4 s
		// in, advancing 3 units/s. For example, a bad event with dir 0 starts at t = -4, giving x
		// = ±4 and y = 12, then moves downward.
		float start_t = (type==1)?0.6f:4f;
		float grad_t = (type==1)?11f:3f;

		int x_dir = Random.Range (0, 2);
		float z = transform.position.z;
		while (true) {
			float t = Time.time - org_time - start_t;
			float x = 4f * Mathf.Cos (pi * t);
			float y = grad_t*t + 3f*Mathf.Sin(pi*t);

			if(x_dir == 0) {
				// The x and y signs set the sideways direction and whether the path rises or
				// falls. The y sign matches the edge that Update checks.
				x = -x;
			}
			if(dir == 0) {
				y = -y;
			}
			transform.position = new Vector3(x, y, z);
			yield return null;
		}
	}

	IEnumerator explosion() {
		float max_I = 1.75f;
		float curr_I = mainLight.intensity;
		AudioManager.play ("explosion");
		for (int i=0; i<=20; i++) {
			// Each step multiplies the scale by a smaller factor, reaching zero at i = 20.
			// Meanwhile the light jumps to 1.75 and eases back to its previous intensity.
			transform.localScale *= (1-(float)i/20);
			mainLight.intensity = Mathf.Lerp(max_I, curr_I, (float)i/20);
			yield return new WaitForSeconds(0.02f);
		}
		Destroy (gameObject);
	}
}
