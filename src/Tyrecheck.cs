/*
 * Raises this rigidbody's spin cap to 50 and sets layer 8 to ignore layer 0 across the whole
 * scene.
 */
using UnityEngine;

public class Tyrecheck : MonoBehaviour {
	void Start () {
		GetComponent<Rigidbody>().maxAngularVelocity=50;
		Physics.IgnoreLayerCollision(0,8,true);
		Physics.IgnoreLayerCollision(8,8,false);
	}
}
