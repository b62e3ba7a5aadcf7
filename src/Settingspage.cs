/*
 * A static mute setting that keeps its value across scene loads.
 */
using UnityEngine;

public class Settingspage : MonoBehaviour {
	public static bool isMute;
}
