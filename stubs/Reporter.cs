// A small working replacement for the Reporter log viewer, written from its one caller (ReporterGUI).
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour {
	List<string> logs=new List<string>();
	// Keeps the messages logged since it woke.
	void Awake()
	{
		Application.logMessageReceived+=(condition, stackTrace, type) => logs.Add(condition);
	}
	// Draws the messages, one label a line.
	public void OnGUIDraw()
	{
		for(int i=0;i<logs.Count;i++)
		{
			GUI.Label(new Rect(0, i*20, 800, 20), logs[i]);
		}
	}
}
