/*
 * A static upgrade-page flag that keeps its value across scene loads.
 */
using UnityEngine;

public class Upgradepage : MonoBehaviour {
	public static bool IsInappShownInUpgrade;
}
