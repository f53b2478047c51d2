/*
 * Color helpers, and a coroutine that counts a text label toward a target in ten timed steps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Utilities {

	public static Color getColorFromRGB (int r, int g, int b) {
		return new Color (r / 255f, g / 255f, b / 255f);
	}

	// "#RRGGBB"
	public static Color hexToColor (string hex) {
		int rgb = System.Convert.ToInt32 (hex.Substring (1), 16);
		// "#3498DB" parses to 0x3498DB, which splits into r 52, g 152 and b 219.
		return getColorFromRGB (rgb >> 16 & 255, rgb >> 8 & 255, rgb & 255);
	}

	public static IEnumerator CoroutineIncreasePoint (Text text, float time, int from, int to) {
		int steps = 10;
		for (int i = 1; i <= steps; i++) {
			yield return new WaitForSeconds (time / steps);
			// Integer math: counting from 0 to 25 shows 2, 5, 7, 10, 12, 15, 17, 20, 22, 25, and
			// the last step always lands exactly on the target.
			text.text = (from + (to - from) * i / steps).ToString ();
		}
	}
}
