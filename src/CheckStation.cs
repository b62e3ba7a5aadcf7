using UnityEngine;

public class CheckStation : MonoBehaviour {
	//The arrow that points at the target
	public GameObject Finderobj;
	public void EnableColliderobj () {
		GetComponent<Collider>().enabled=true;
	}
}
