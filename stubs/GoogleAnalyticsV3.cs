// Stand-in for Google Analytics v3: each screen or event logs a line.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {

	public void LogScreen (string title) {
		Debug.Log ("LogScreen " + title);
	}

	public void LogEvent (string category, string action, string label, long value) {
		Debug.Log ("LogEvent " + category + " / " + action + " / " + label + " / " + value);
	}
}
