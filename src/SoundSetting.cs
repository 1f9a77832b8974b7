/*
 * IToggleSetting for sound. At Start it registers with the ClickSticky on the same object.
 * Toggling pauses or resumes the global AudioListener and stores sound_on.
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour, IToggleSetting{

	// Use this for initialization
	public void Start () {
		GetComponent<ClickSticky>().getSetting(this);
	}

	public void turnOn() {
		AudioListener.pause = false;
		GV.sound_on = 1;
		EncryptedPlayerPrefs.SetInt("sound_on", GV.sound_on);
	}
	public void turnOff() {
		AudioListener.pause = true;
		GV.sound_on = 0;
		EncryptedPlayerPrefs.SetInt("sound_on", GV.sound_on);
	}
	public bool isTurnedOn() {
		// Only the value 1 counts as on.
		return (GV.sound_on == 1);
	}
}
