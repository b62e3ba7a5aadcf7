/*
 * Shows the level list at start. GotoLevelNow stores the chosen level and loads the scene "Theme"
 * followed by ThemeNumber for that level. For example, level 3 uses ThemeNumber[2].
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public int[] ThemeNumber;
	public GameObject Levelscontainer;
	public GameObject Loadingset;
	void Start () {
		Levelscontainer.SetActive(true);
		Loadingset.SetActive(false);
	}
	void Update () {
	
	}
	public void GotoLevelNow(int LevelNumber)
	{
		Levelscontainer.SetActive (false);
		Loadingset.SetActive (true);
		UIcontrols.LevelNumber=LevelNumber;
		Application.LoadLevel ("Theme"+ThemeNumber[LevelNumber-1]);
	}
}
