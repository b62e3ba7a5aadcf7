/*
 * Moves the camera each physics step toward the engine's camera points. The engine's anchors are
 * copied once in Start. Nothing moves while Camview is 1, its starting value, or while
 * IsCameraEnable is true.
 */
using UnityEngine;

public class Camfollow : MonoBehaviour {
	public GameObject[] Target;
	public GameObject Lookobj;
	public GameObject Lookobj1;
	Vector3 rot;
	public Engine _Engine;
	Vector3 Newdir;
	public int Camview;
    public static Camfollow Obj;
    void Awake()
    {
        Obj = this;
    }
	void Start () {
		Camview=1;
		if(Engine.Obj)
		{
			_Engine=Engine.Obj;
			Lookobj=_Engine.Lookobj;
			Lookobj1=_Engine.Lookobj1;
			Target[0]=_Engine.Campoint;
			Target[1]=_Engine.Campoint2;
		}
	}
	void FixedUpdate()
	{
        if (IsCameraEnable) return;
		if(Camview==3)
		{
			Camview3();
		}
		if(Camview==4)
		{
			Camview4();
		}
	}
	void Camview3()
	{
		if(_Engine.Enginespeed>5)
		{
			rot=Lookobj1.transform.position-transform.position;
			Newdir=Quaternion.LookRotation(rot).eulerAngles;
			// In FixedUpdate, Time.deltaTime is the fixed step. For example, speed 20 with a 0.02
			// step moves the camera 4% of the way toward Target[0] each step.
			transform.position=Vector3.Lerp(transform.position,Target[0].transform.position,_Engine.Enginespeed/10*Time.deltaTime);
			transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(Newdir),1.5f*Time.deltaTime);
		}else{
			rot=Lookobj.transform.position-transform.position;
			Newdir=Quaternion.LookRotation(rot).eulerAngles;
			// At speed 5 or below, the camera heads for Target[1] at a fixed rate and looks at
			// Lookobj instead of Lookobj1.
			transform.position=Vector3.Lerp(transform.position,Target[1].transform.position,5*Time.deltaTime);
			transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(Newdir),1.5f*Time.deltaTime);
		}
	}
	void Camview4()
	{
        print(Camview + "Camview");
		if(_Engine.Enginespeed>5)
		{
			transform.position=Vector3.Lerp(transform.position,Target[1].transform.position,_Engine.Enginespeed/10*Time.deltaTime);
		}else{
			transform.position=Vector3.Lerp(transform.position,Target[1].transform.position,15*Time.deltaTime);
		}
		rot=Lookobj.transform.position-transform.position;
		Newdir=Quaternion.LookRotation(rot).eulerAngles;
		transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.Euler(Newdir),5*Time.deltaTime);
	}

    public Camera Mapcamera;
    public bool IsCameraEnable;
    public void SetCameraPosition()
    {
        transform.parent = null;
    }

    public void SetCameraAsChild()
    {
        // The camera is snapped onto the Lookobj origin after parenting.
        transform.parent = Lookobj.transform;
        transform.localPosition = Vector3.zero;
    }
}
