/*
 * Turns a count of seconds into hh:mm:ss. For example, 3725 gives "01:02:05", and hours are not
 * capped, so 90000 gives "25:00:00".
 */
using UnityEngine;

public class TimeFormat {

	public static string format(int time) {
		int seconds = time%60;
		int minutes = time%3600/60;
		int hours = time/3600;
		string padLeftS = seconds<10 ? "0" : string.Empty;
		string padLeftM = minutes<10 ? "0" : string.Empty;
		string padLeftH = hours<10 ? "0" : string.Empty;
		
		// *"0"-padding
		return padLeftH+hours+":"+padLeftM+minutes+":"+padLeftS+seconds;
		// hh:mm:ss
	}
}
