// A small working replacement for iTween, written from its one caller (Rotate): Hash and a linear ValueTo.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	Hashtable args;
	float elapsed;
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash=new Hashtable();
		for(int i=0;i<args.Length;i+=2)
		{
			hash[args[i]]=args[i+1];
		}
		return hash;
	}
	// Tweens "from" to "to" over "time" seconds, sending each frame's value to the "onupdate" method.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args=args;
	}
	void Update()
	{
		float from=Convert.ToSingle(args["from"]), to=Convert.ToSingle(args["to"]), time=Convert.ToSingle(args["time"]);
		elapsed+=Time.deltaTime;
		gameObject.SendMessage((string)args["onupdate"], from+(to-from)*Math.Min(1, elapsed/time));
		if(elapsed>=time)
		{
			enabled=false;
		}
	}
}
