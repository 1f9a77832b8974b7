/*
 * IToggleSetting for the tutorial flag. It registers with the ClickSticky at Start and stores
 * tutorial_on, which GV.Start reads with a default of 1.
 */
using UnityEngine;

public class TutorialSetting : MonoBehaviour, IToggleSetting{

	// Use this for initialization
	public void Start () {
		GetComponent<ClickSticky>().getSetting(this);
	}

	public void turnOn() {
		GV.tutorial_on = 1;
		EncryptedPlayerPrefs.SetInt("tutorial_on", GV.tutorial_on);
	}
	public void turnOff() {
		GV.tutorial_on = 0;
		EncryptedPlayerPrefs.SetInt("tutorial_on", GV.tutorial_on);
	}
	public bool isTurnedOn() {
		return (GV.tutorial_on == 1);
	}
}
