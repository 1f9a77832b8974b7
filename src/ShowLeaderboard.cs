/*
 * Clicking this object opens the leaderboards view through ChartManager.
 */
using UnityEngine;

public class ShowLeaderboard : MonoBehaviour {
	public void OnMouseDown(){
		ChartManager.show_leaderboards();
	}

}
