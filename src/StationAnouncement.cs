/*
 * Holds one announcement's audio sources so they can be muted together.
 */
using UnityEngine;

public class StationAnouncement : MonoBehaviour {
	public AudioSource[] _Allaudiosources;
}
