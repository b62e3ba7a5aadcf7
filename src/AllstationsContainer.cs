/*
 * Sets up one level from the static main and destination station numbers, which are set before the
 * scene loads. Awake picks the weather, turns the start station, places the people there and shows
 * finder arrows at the target. Start then moves the camera and shows level help. Obj is the shared
 * instance that other scripts use to reach it.
 */
using UnityEngine;

public class AllstationsContainer : MonoBehaviour 
{
	public GameObject[] _Allstations;
	public GameObject[] _AllstationFinishpoints;
	public GameObject[] _Allmiddlestations;

	/// <summary>
	/// The station numbers are indices into the station arrays and DestinationStationName.
	/// </summary>
	public static int MainstationNumber;
	public static int DestinationStationNumber;
	public static string TargetDestinationName=string.Empty;
	public static string TargetSubStationName=string.Empty;
	public string[] DestinationStationName;
	public float[] StationRotationValues;
	public int[] StationTimervalues;
	public static AllstationsContainer Obj;
	public GameObject Peopleobj;

	public Camera Mapcamera;
	public StationAnouncement[] _Allstationanouncements;
	public int LevelValue;
	public int AssignTimervalue;

	public GameObject Level2help;
	public GameObject Level3help;

	public GameObject Station;
	public GameObject Substaion;
	public GameObject Mapobjs;

	public GameObject Snowparticals;
	public GameObject Rainparticals;

	public Material dayskybox;
	public Material evingskybox;
	public Material snowskybox;
	public Material desertskybox;
	public Material darkskybox;

	public Color newcolor;
	public bool bConverted;
	public Light sunlight;
	public bool rainactive;
	public bool snowactive;
	void Awake () {
		// Integer Random.Range excludes its upper bound, so val is 1 to 6. Stations 5 and 8 always
		// get snow or desert weather.
		int val=Random.Range(1, 7);
	Obj=this;
        print(MainstationNumber + "MainstationNumber");
		// Apart from stations 5 and 8, each of day, evening and rain takes two of the six values,
		// so each has one chance in three.
		if(MainstationNumber==5)
		{
			snowsky();
		}
		else if (MainstationNumber==8)
		{
			desertsky();
		}
		else if(val==1)
		{
			daysky();
		}
		else if(val==2)
		{
			eveningsky();
		}
		else if(val==3)
		{
			rainsky();
		}

		else if(val==4)
		{
			daysky();
		}
		else if(val==5)
		{
			eveningsky();
		}
		else if(val==6)
		{
			rainsky();
		}


		// The index is unique for each station pair only while DestinationStationNumber stays
		// below 10. For example, main 3 and destination 7 give 37, which selects the yaw in
		// StationRotationValues.
		LevelValue=MainstationNumber*10+DestinationStationNumber;
		// LevelNumber starts at 1, so level 1 reads element 0.
		AssignTimervalue=StationTimervalues[UIcontrols.LevelNumber-1];
		// eulerAngles returns a copy, so the yaw is changed on the copy and then written back.
		Vector3 EulerAngles=_Allstations[MainstationNumber].transform.eulerAngles;
		EulerAngles.y=StationRotationValues[LevelValue];
		_Allstations[MainstationNumber].transform.eulerAngles=EulerAngles;
		_Allstations[MainstationNumber].SetActive(true);
		// The start station's finish point stays off until EnableStationsNow turns on every
		// station except the current one.
		_AllstationFinishpoints[MainstationNumber].SetActive(false);

		TargetDestinationName=DestinationStationName[DestinationStationNumber];
		Debug.Log("TargetStation Name::: "+TargetDestinationName+" :: TargetSubStationName:: "+TargetSubStationName);
		Peopleobj.transform.position=_Allstations[MainstationNumber].transform.position;
		Vector3 Eulerpeople=Peopleobj.transform.eulerAngles;
		Eulerpeople.y=EulerAngles.y;
		Peopleobj.transform.eulerAngles=Eulerpeople;
		
		// The arrow at the final station is shown only when no substation is targeted. Otherwise
		// the loop below shows the substation arrows.
		if(_AllstationFinishpoints[DestinationStationNumber].GetComponent<CheckStation>() && TargetSubStationName==string.Empty)
		{
			//This is the final destination
			//Enable the arrow point
			_AllstationFinishpoints[DestinationStationNumber].GetComponent<CheckStation>().Finderobj.SetActive(true);
			Debug.Log("Exists...in targetstation");
		}
		//Get the Substation name
		if(TargetSubStationName!=string.Empty)
		{
			for(int i=0;i<_Allmiddlestations.Length;i++)
			{
				// The part of the name from index 14 on is compared, so a shorter name throws.
				// Every match gets its arrow shown.
				if(_Allmiddlestations[i].name.Substring(14)==TargetSubStationName && _Allmiddlestations[i].GetComponent<CheckStation>())
				{
					Debug.Log("Exists...in Targetsubstation");
					_Allmiddlestations[i].GetComponent<CheckStation>().Finderobj.SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// Each sky preset sets the rain and snow flags and particles, the skybox, the fog colour and
	/// density, and the sun intensity. Rain gives the densest fog and the dimmest sun.
	/// </summary>
	public void daysky()
	{
		rainactive=false;
		snowactive=false;
		Rainparticals.SetActive(false);
		Snowparticals.SetActive(false);
		RenderSettings.skybox=dayskybox;	
		// bConverted records whether the RRGGBBAA string parsed into newcolor.
		bConverted = ColorUtility.TryParseHtmlString("#9FADC3FF", out newcolor);
		RenderSettings.fogColor=newcolor;
		RenderSettings.fogDensity=0.0025f;
		sunlight.intensity=1;
	}
	public void eveningsky()
	{
		rainactive=false;
		snowactive=false;
		Rainparticals.SetActive(false);
		Snowparticals.SetActive(false);
		RenderSettings.skybox=evingskybox;	
		bConverted = ColorUtility.TryParseHtmlString("#7A8A7BFF", out newcolor);
		RenderSettings.fogColor=newcolor;
		RenderSettings.fogDensity=0.0030f;
		sunlight.intensity=0.5f;
	}
	public void snowsky()
	{
		rainactive=false;
		snowactive=true;
		Snowparticals.SetActive(true);
		Rainparticals.SetActive(false);
		RenderSettings.skybox=snowskybox;	
		bConverted = ColorUtility.TryParseHtmlString("#E4E4E4FF", out newcolor);
		RenderSettings.fogColor=newcolor;
		RenderSettings.fogDensity=0.004f;
		sunlight.intensity=1;
	}
	public void desertsky()
	{
		rainactive=false;
		snowactive=false;
		Rainparticals.SetActive(false);
		Snowparticals.SetActive(false);
		RenderSettings.skybox=desertskybox;	
		bConverted = ColorUtility.TryParseHtmlString("#FFDEA3FF", out newcolor);
		RenderSettings.fogColor=newcolor;
		RenderSettings.fogDensity=0.0025f;
		sunlight.intensity=1;
	}
	public void rainsky()
	{
		rainactive=true;
		snowactive=false;
		RenderSettings.skybox=darkskybox;	
		Rainparticals.SetActive(true);
		Snowparticals.SetActive(false);
		bConverted = ColorUtility.TryParseHtmlString("#384752FF", out newcolor);
		RenderSettings.fogColor=newcolor;
		RenderSettings.fogDensity=0.007f;
		sunlight.intensity=0.4f;
	}
	void Start () 
	{
		// Unity runs every Awake before any Start, so Camfollow.Obj is already set here when that
		// camera is loaded with the scene.
		if(Camfollow.Obj)
		{
			Camfollow.Obj.transform.position=_Allstations[MainstationNumber].transform.position;
		}
		Debug.Log("Level number"+Levelselction.AssignTimerIndexvalue);
		if (UIcontrols.LevelNumber==9)
		{
			Level2help.SetActive(true);
		}
		if (UIcontrols.LevelNumber==8)
		{
			Level3help.SetActive(true);
		}
		// Value 2 sets the level-page flag, and values 1 or 4 set the upgrade-page flag.
		if(Levelselction.AssignTimerIndexvalue==2)
		{
			Levelselction.IsInappshowninLevel=true;
		}
		if(Levelselction.AssignTimerIndexvalue==1||Levelselction.AssignTimerIndexvalue==4)
		{
			Upgradepage.IsInappShownInUpgrade=true;
		}
		print(MainstationNumber + "MainstationNumber");

		if (Station) {
			Station.SetActive(true);		
		}
		if (Substaion) {
						Substaion.SetActive(true);
				
		}
		if (Mapobjs) {
						Mapobjs.SetActive(true);
				
		}

		}
	/// <summary>
	/// Every finish point is turned on except those whose name, from index 7 on, equals
	/// CurrentStation. Then every middle station is turned on and its collider restored.
	/// </summary>
	public void EnableStationsNow(string CurrentStation)
	{
		for(int i=0;i<_AllstationFinishpoints.Length;i++)
		{
			_AllstationFinishpoints[i].SetActive(true);
			if(_AllstationFinishpoints[i].name.Substring(7)==CurrentStation)
			{
				_AllstationFinishpoints[i].SetActive(false);
			}
		}
		for(int i=0;i<_Allmiddlestations.Length;i++)
		{
			_Allmiddlestations[i].SetActive(true);
			if(_Allmiddlestations[i].GetComponent<CheckStation>())
			{
				_Allmiddlestations[i].GetComponent<CheckStation>().EnableColliderobj();
			}
		}
	}
	/// <summary>
	/// Passing true mutes every announcement source, and false unmutes them all.
	/// </summary>
	public void Allstaionsanouncementsstatus(bool status)
	{
		for(int i=0;i<_Allstationanouncements.Length;i++)
		{
			for(int j=0;j<_Allstationanouncements[i]._Allaudiosources.Length;j++)
			{
				_Allstationanouncements[i]._Allaudiosources[j].mute=status;
			}
		}
	}
}
