using UnityEngine;
/// <summary>
/// Ai train is used for setting the altering the properties of the AI train.
/// Like setting the physics to add velocity, sound to play the engine.
/// </summary>
public class AItrain : MonoBehaviour {
	//Make Sure:: The Bogies should have Rigidbody and Hinge Joint(Connected with previous bogies)	
	public Rigidbody[] _Allbogies;
	public AudioClip _Passtrainclip;
	public Animator _Thisanim;
	public Animator[] _Signalboards;
	/// <summary>
	/// Hands every bogie to physics so the hinge-jointed carriages move together.
	/// </summary>
	public void Enablerigidbodies () {
		//Enable the Rigidbodies for all the bogies
		for(int i=0;i<_Allbogies.Length;i++)
		{
			_Allbogies[i].isKinematic=false;
		}
	}
	/// <summary>
	/// Only the first bogie's AudioSource plays, so _Allbogies must not be empty.
	/// </summary>
	public void StartsoundNow () 
	{
		//set the sound clip, enable the loop
		//And play the sound for the train
		if(_Allbogies[0].GetComponent<AudioSource>())
		{
			_Allbogies[0].GetComponent<AudioSource>().clip=_Passtrainclip;
			_Allbogies[0].GetComponent<AudioSource>().loop=true;
			_Allbogies[0].GetComponent<AudioSource>().Play();
		}
		//SHowing all the signals for blocking the player train
		ShowSignalnow();
	}
	public void StopSoundNow()//Stopping the engine sound
	{
		if(_Allbogies[0].GetComponent<AudioSource>())
		{
			_Allbogies[0].GetComponent<AudioSource>().loop=true;
			_Allbogies[0].GetComponent<AudioSource>().Stop();
		}
	}
	/// <summary>
	/// The animators are switched on here, so they can sit disabled until the signal is shown.
	/// </summary>
	public void ShowSignalnow()
	{
		if(_Signalboards.Length>0)
		{
			for(int i=0;i<_Signalboards.Length;i++)
			{
				_Signalboards[i].enabled=true;
				_Signalboards[i].SetTrigger("Shownow");
			}
		}
	}
	public void Disableobjectnow()
	{
		this.gameObject.SetActive(false);
	}
}
