/*
 * Clicking this object opens the achievements view through ChartManager.
 */
using UnityEngine;

public class ShowAchievement : MonoBehaviour {
	public void OnMouseDown(){
		ChartManager.show_achievements();
	}
}
