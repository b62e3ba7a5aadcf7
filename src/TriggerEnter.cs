/*
 * The first collision of any kind makes the rigidbody, cached in Awake, driven by physics.
 */
using UnityEngine;

public class TriggerEnter : MonoBehaviour {
	Rigidbody _rigidBody;
	void Awake()
	{
		_rigidBody=GetComponent<Rigidbody>();
	}
	void OnCollisionEnter () {
		_rigidBody.isKinematic=false;
	}
}
