/*
 * Shows an amount as cents below 1, otherwise as truncated dollars with a K, M, B, T or Q suffix.
 */
using UnityEngine;

public class MoneyFormat {

	public static string format(double v) {
		if (v < 1.0) {
			// For example, 0.456 becomes "45c".
			return (int)(v*100) + "c";
		}
		else if (v >= 1e16) {
			return "$" + (int)(v/1e15) + "Q";
		}
		else if (v >= 1e13) {
			return "$" + (int)(v/1e12) + "T";
		}
		else if (v >= 1e10) {
			// Each suffix starts at 10,000 of its unit, so 9,999,999 shows "$9999K" and 12,345,678
			// shows "$12M".
			return "$" + (int)(v/1e9) + "B";
		}
		else if (v >= 1e7) {
			return "$" + (int)(v/1e6) + "M";
		}
		else if (v >= 10000) {
			return "$" + (int)(v/1000) + "K";
		}
		else {
			return "$" + (int)v;
		}
	}
}
