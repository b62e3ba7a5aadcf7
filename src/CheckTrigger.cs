using UnityEngine;

public class CheckTrigger : MonoBehaviour {
	//Invoked by name after a crash
	public void ShowResumepage () {
		UIcontrols.Obj._Resumepage.SetActive(true);
	}
}
