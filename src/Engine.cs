/*
 * Holds the engine's bodies, camera anchor points and speed; Awake publishes the instance in the
 * static Obj.
 */
using UnityEngine;

public class Engine : MonoBehaviour {
	public static Engine Obj;
	//The first body carries CheckTrigger
	public Rigidbody[] _Enginebodies;
	public GameObject Lookobj;
	public GameObject Lookobj1;
	public GameObject Campoint;
	public GameObject Campoint2;
	public float Enginespeed;
	void Awake () {
		Obj=this;
	}
}
