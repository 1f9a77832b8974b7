/*
 * Keeps one audio player alive across scene loads and exposes static calls that play music and
 * sound effects by command name. Start caches the AudioSource and loads every clip from
 * Resources/Audio into static fields, so music, play and volume work only after that Start has
 * run. music swaps the current track; play layers one-shot effects over it.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	static AudioClip main_theme;
	static AudioClip play_theme;

	static AudioClip snd_cash;
	static AudioClip snd_cheer;
	static AudioClip[] snd_chip;
	static AudioClip snd_click;
	static AudioClip snd_explosion;
	static AudioClip snd_jackpot;
	static AudioClip snd_slide;

	static AudioSource audioSource;

	void Awake(){
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start () {
		audioSource = this.GetComponent<AudioSource>();
		
		main_theme = Resources.Load("Audio/main_theme") as AudioClip;
		play_theme = Resources.Load("Audio/play_theme") as AudioClip;

		snd_cash = Resources.Load("Audio/cash") as AudioClip;
		snd_cheer = Resources.Load("Audio/cheer") as AudioClip;
		snd_chip = new AudioClip[4];
		snd_chip[0] = Resources.Load("Audio/chip1") as AudioClip;
		snd_chip[1] = Resources.Load("Audio/chip2") as AudioClip;
		snd_chip[2] = Resources.Load("Audio/chip3") as AudioClip;
		snd_chip[3] = Resources.Load("Audio/chip4") as AudioClip;
		snd_click = Resources.Load("Audio/click") as AudioClip;
		snd_explosion = Resources.Load("Audio/explosion") as AudioClip;
		snd_jackpot = Resources.Load("Audio/jackpot") as AudioClip;
		snd_slide = Resources.Load("Audio/slide") as AudioClip;
	}

	static public void music(string command){
		//main
		if(command=="main"){
			// Asking for the track already assigned returns early so it keeps playing rather than
			// restarting; an unknown command skips both branches and replays the current clip from
			// the start.
			if(audioSource.clip == main_theme) return;
			audioSource.clip = main_theme;
		}
		//play
		if(command=="play"){
			if(audioSource.clip == play_theme) return;
			audioSource.clip = play_theme;
		}

		audioSource.Play();

	}

	static public void play(string command){
		//cash
		if(command=="cash"){
			// Each name is matched separately; a name that matches none plays nothing.
			audioSource.PlayOneShot(snd_cash);
		}
		//cheer
		if(command=="cheer"){
			audioSource.PlayOneShot(snd_cheer);
		}
		//chip
		if(command=="chip"){
			// Picks one of the four chip clips; the integer range 0 to 4 excludes 4.
			audioSource.PlayOneShot(snd_chip[Random.Range(0,4)]);
		}
		//click
		if(command=="click"){
			audioSource.PlayOneShot(snd_click);
		}
		//explosion
		if(command=="explosion"){
			audioSource.PlayOneShot(snd_explosion);
		}
		//jackpot
		if(command=="jackpot"){
			audioSource.PlayOneShot(snd_jackpot);
		}
		//slide
		if(command=="slide"){
			audioSource.PlayOneShot(snd_slide);
		}

	}

	static public void volume(float vol){
		audioSource.volume = vol;
	}
}
