/*
 * When a collider tagged "Playerbhogies" hits this object, the object hides its parent and turns
 * off its own collider. It then sets the resume title to "CRASHED!" and calls ShowResumepage on
 * the engine's first body two seconds later. The title is set only when that body has a
 * CheckTrigger.
 */
using UnityEngine;

public class AItrainhitcheck : MonoBehaviour
{
	void  Start () {
		if(this.GetComponent<AudioSource>())
		{
			// The mute state is read once here, so a settings change made after Start has no
			// effect on this source.
			this.GetComponent<AudioSource>().mute=Settingspage.isMute;
		}
	}
	void OnCollisionEnter (Collision col1) 
	{
		if(col1.transform.tag=="Playerbhogies")
		{
			if(this.transform.parent.GetComponent<Animator>())
			{
				this.transform.parent.GetComponent<Animator>().enabled=false;
				this.transform.parent.gameObject.SetActive(false);
			}
			if(this.GetComponent<Collider>())
			{
				this.GetComponent<Collider>().enabled=false;
			}
			if(Engine.Obj && Engine.Obj._Enginebodies[0].GetComponent<CheckTrigger>())
			{
				if(UIcontrols.Obj)
				{
					UIcontrols.Obj._Resumepagetitletext.text="CRASHED!";
				}
				Engine.Obj._Enginebodies[0].GetComponent<CheckTrigger>().Invoke("ShowResumepage",2);
			}
		}
	}
}
