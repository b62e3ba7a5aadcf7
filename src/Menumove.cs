/*
 * Keeps the screen awake and sets layer 8 to ignore layer 0 but collide with itself. After a
 * one-frame wait, it spins its rigidbody with torque about local x every frame. The spin cap is
 * raised to 50.
 */
using UnityEngine;
using System.Collections;

public class Menumove : MonoBehaviour {
	bool isstart;
	void Start () {
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		StartCoroutine(waitforstart());
		GetComponent<Rigidbody>().maxAngularVelocity=50;
		Physics.IgnoreLayerCollision(0,8,true);
		Physics.IgnoreLayerCollision(8,8,false);
	}
	void Update () {
		if(isstart){
			GetComponent<Rigidbody>().AddRelativeTorque(5000,0,0);
		}
	}
	IEnumerator waitforstart()
	{
		isstart=false;
		yield return new WaitForSeconds(0);
		isstart=true;
	}
}
