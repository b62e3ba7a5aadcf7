/*
 * Calls OnGUIDraw on the Reporter of this object for every GUI event. The Reporter is looked up
 * once in Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour {
	Reporter reporter;

	void Awake() {
		reporter = gameObject.GetComponent<Reporter>();
	}

	void OnGUI() {	
		reporter.OnGUIDraw();
	}
}
