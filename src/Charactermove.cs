using UnityEngine;

public class Charactermove : MonoBehaviour {
	public int Level;
	//The point of the bogie the passenger walks into
	public GameObject _Bhogiepoint;
	public float Walkspeed=2;
	bool iswalking;
	public void Walknow () {
		iswalking=true;
	}
	void Update () {
		if(iswalking)
		{
			transform.position=Vector3.MoveTowards(transform.position,_Bhogiepoint.transform.position,Walkspeed*Time.deltaTime);
			//Hidden once inside the bogie
			if((transform.position-_Bhogiepoint.transform.position).magnitude<0.01f)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
