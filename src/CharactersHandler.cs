/*
 * Gathers Charactermove components from direct children at Start, then makes each one whose Level
 * matches the static CheckCharacterLevel walk.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharactersHandler : MonoBehaviour
{
	public static CharactersHandler Obj = null;
	public List<Charactermove> _Allchars;

	public static int CheckCharacterLevel;

	void Start()
	{
		Obj = this;
		// Clearing drops any entries assigned in the Inspector, so the list holds only the direct
		// children found here.
		_Allchars.Clear ();
		foreach (Transform child in transform) 
		{
			if (child.GetComponent<Charactermove> ()) 
			{
				_Allchars.Add(child.GetComponent<Charactermove>());

			}
		}
	}

	public void MoveCharactersIntoBhogie()
	{
		for (int i = 0; i < _Allchars.Count; i++) 
		{
			if (_Allchars [i].Level == CheckCharacterLevel) 
			{
				_Allchars [i].Walknow ();
			}
		}
	}
}
