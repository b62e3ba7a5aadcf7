/*
 * Static level flags that other scripts read and that outlive scene loads.
 */
using UnityEngine;

public class Levelselction : MonoBehaviour {
	public static int AssignTimerIndexvalue;
	public static bool IsInappshowninLevel;
}
