/*
 * Tweens the z rotation linearly from its start value to 360 degrees less over 15 seconds. iTween
 * calls RotateAmount each update, which writes the value into the cached angles.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	private Vector3 angle;
	void Start () {
		angle = transform.eulerAngles;
		iTween.ValueTo (gameObject, iTween.Hash ("from", angle.z, "to", angle.z - 360f, "time", 15,
		                                         "easetype", iTween.EaseType.linear, "onupdate", "RotateAmount"));
	}
	void RotateAmount(float currentVal)
	{
		angle.z=currentVal;
		transform.eulerAngles=angle;
	}
}
