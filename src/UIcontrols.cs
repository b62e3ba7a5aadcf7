/*
 * Holds the resume page and its title; Awake publishes the instance in Obj, and LevelNumber is
 * static.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIcontrols : MonoBehaviour {
	public static UIcontrols Obj;
	public static int LevelNumber;
	public Text _Resumepagetitletext;
	//Hidden until ShowResumepage opens it
	public GameObject _Resumepage;
	void Awake () {
		Obj=this;
	}
}
