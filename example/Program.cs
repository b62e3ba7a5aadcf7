// The start: plays the engine's part. It registers the game's scenes, built in code because engine
// scene files are not written, runs the frames, and acts as the player, the Animator and the physics.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Registers the two scene builders, loads the menu, and runs five frames so its behaviours get
// Awake, Start and a few Updates before a level is picked.
Scenes.Register();
Application.LoadLevel("Menu");
Host.Frame(5);
// As the level-selection page would set them.
AllstationsContainer.MainstationNumber=3;
// These are static, so they survive the scene load that GotoLevelNow sets off; destination 7 is
// "Park" in the theme's name list.
AllstationsContainer.DestinationStationNumber=7;
// Every ThemeNumber entry is 1, so level 1 loads Theme1; LevelButtonLoadsItsTheme expects level 2
// to take its theme from ThemeNumber[1].
Scenes.Find("Menu").GetComponent<Menu>().GotoLevelNow(1);
// Host.Load only builds the new scene, so this frame is what gives its behaviours Awake and Start
// before anything below reads their state.
Host.Frame();
AllstationsContainer all=AllstationsContainer.Obj;
Console.WriteLine($"Scene {Application.loadedLevelName}, level {UIcontrols.LevelNumber}");
Console.WriteLine($"Weather: {RenderSettings.skybox.name}, fog {RenderSettings.fogDensity}, sun {all.sunlight.intensity}");
// StationRotationValues holds its own index in every slot, so the printed angle is the very key
// the container chose for start 3.
Console.WriteLine($"Start station turned to {all._Allstations[3].transform.eulerAngles.y}");
Console.WriteLine($"Timer: {all.AssignTimervalue}");
Console.WriteLine($"Target station: {AllstationsContainer.TargetDestinationName}");
AItrain ai=Scenes.Find("AItrain").GetComponent<AItrain>();
// These are the train's Animator event methods, called by hand because the stub Animator plays no
// clips.
ai.Enablerigidbodies();
ai.StartsoundNow();
// A board counts once it has had the "Shownow" trigger set, which the tests expect StartsoundNow
// to do.
Console.WriteLine($"Signals shown: {ai._Signalboards.Count(s => s.triggers.Contains("Shownow"))} of {ai._Signalboards.Length}");
// Speed 20 and view 3 are the chase-camera case of ChaseCameraFollowsTheEngine.
Engine.Obj.Enginespeed=20;
Camfollow.Obj.Camview=3;
// The front bogie carries CheckTrigger and the Playerbhogies tag; both objects are on layer 0, so
// the stub's layer check lets the contact through.
Host.Contact(Scenes.Find("AIhit"), Engine.Obj._Enginebodies[0].gameObject);
// 101 frames are 2.02 s at the stub's 0.02 s step, past the two seconds after which the crash test
// expects the resume page open.
Host.Frame(101);
Console.WriteLine($"{UIcontrols.Obj._Resumepagetitletext.text} Resume page open: {UIcontrols.Obj._Resumepage.activeSelf}");
Vector3 cam=Camfollow.Obj.transform.position;
Console.WriteLine($"Camera at ({cam.x:0.0}, {cam.y:0.0}, {cam.z:0.0})");
// Going by OnlyPassengersOfTheLevelBoard, the passengers whose Level matches CheckCharacterLevel
// are the ones that board; here that is passengers 0 and 2.
CharactersHandler.CheckCharacterLevel=1;
CharactersHandler.Obj.MoveCharactersIntoBhogie();
// A walker covers 2 units a second, 0.04 a frame; passenger 0 starts at (305, -10) and its bogie
// is at (300, 0), sqrt(25+100) ≈ 11.2 apart, so about 280 frames if it sets off at once.
Host.Frame(300);
// Charactermove hides a passenger when it reaches its bogie, so the inactive ones are those that
// boarded.
Console.WriteLine($"Passengers boarded: {CharactersHandler.Obj._Allchars.Count(c => !c.gameObject.activeSelf)} of {CharactersHandler.Obj._Allchars.Count}");
// Drawn holds only the labels of the last OnGUI pass; the Reporter stub draws one label per logged
// message.
Console.WriteLine($"Log viewer: {string.Join(" | ", Host.Drawn)}");

public static class Scenes {
	/// <summary>
	/// Returns the first object of that name, or null; Host.Load empties the list, so only the
	/// current scene is searched, and for repeated names such as Passenger or Signal the earliest
	/// made wins.
	/// </summary>
	public static GameObject Find(string name) => Host.Objects.Find(o => o.name==name);

	/// <summary>
	/// Application.LoadLevel runs the builder stored under the given name; any name not registered
	/// here makes the dictionary throw KeyNotFoundException.
	/// </summary>
	public static void Register()
	{
		Host.Scenes["Menu"]=MenuScene;
		Host.Scenes["Theme1"]=ThemeScene;
	}

	/// <summary>
	/// The position given is in world space, (x, 0, z), whatever the parent; an object made
	/// inactive has no behaviours yet, so SetActive(false) sends nothing.
	/// </summary>
	static GameObject Make(string name, GameObject parent=null, bool active=true, float x=0, float z=0)
	{
		GameObject obj=new GameObject(name);
		if(parent) obj.transform.parent=parent.transform;
		obj.transform.position=new Vector3(x, 0, z);
		obj.SetActive(active);
		return obj;
	}

	/// <summary>
	/// The tests expect Levelscontainer, made inactive here, to be on after the first frame, and
	/// Loadingset, made active, to be off until a level is chosen.
	/// </summary>
	static void MenuScene()
	{
		Menu menu=Make("Menu").AddComponent<Menu>();
		menu.ThemeNumber=Enumerable.Repeat(1, 10).ToArray();
		menu.Levelscontainer=Make("Levels", null, false);
		menu.Loadingset=Make("Loading");
		GameObject wheel=Make("Menuwheel");
		// CheckLayers expects this wheel's Rigidbody to end with a spin cap of 50, and layer 8 to
		// collide with itself but not with layer 0.
		wheel.layer=8;
		wheel.AddComponent<Rigidbody>();
		wheel.AddComponent<Menumove>();
		GameObject sign=Make("Sign");
		// SignTurnsOnceIn15Seconds expects x and y to stay 10 and 20 while z falls from 30 by a
		// full 360 over 15 s.
		sign.transform.eulerAngles=new Vector3(10, 20, 30);
		sign.AddComponent<Rotate>();
		Canvashandler canvas=Make("Canvas").AddComponent<Canvashandler>();
		canvas._Thiscanvas=canvas.gameObject.AddComponent<Canvas>();
		canvas._Thiscanvasscaler=canvas.gameObject.AddComponent<CanvasScaler>();
		canvas._Thisgraphicraycaster=canvas.gameObject.AddComponent<GraphicRaycaster>();
	}

	/// <summary>
	/// A finish point or middle station: CheckStation with a hidden arrow child; it adds no
	/// Collider, and only the middle stations get one, further down.
	/// </summary>
	static GameObject Station(string name, float x)
	{
		GameObject station=Make(name, null, true, x);
		station.AddComponent<CheckStation>().Finderobj=Make("Arrow", station, false);
		return station;
	}

	/// <summary>
	/// Skyboxes are told apart only by name, which the weather tests read back.
	/// </summary>
	static Material Sky(string name) => new Material { name=name };

	static void ThemeScene()
	{
		GameObject reporter=Make("Reporter");
		reporter.AddComponent<Reporter>();
		reporter.AddComponent<ReporterGUI>();

		AllstationsContainer all=Make("Allstations").AddComponent<AllstationsContainer>();
		// Index 7 is "Park", the name the tests expect for destination 7.
		all.DestinationStationName=new[] { "Central", "Harbour", "Market", "Hill", "Lake", "Summit", "Bridge", "Park", "Dunes", "Castle" };
		all._Allstations=new GameObject[10];
		all._AllstationFinishpoints=new GameObject[10];
		// Station i and its finish point both sit at x = i*100; the stations start hidden, and the
		// tests expect only the start one shown.
		for(int i=0;i<10;i++)
		{
			all._Allstations[i]=Make("Station "+all.DestinationStationName[i], null, false, i*100);
			all._AllstationFinishpoints[i]=Station("Finish_"+all.DestinationStationName[i], i*100);
		}
		// The middle stations lie between stations 2 and 3 and between 6 and 7; sub name "South"
		// is expected to pick the second.
		all._Allmiddlestations=new[] { Station("Middlestation_North", 250), Station("Middlestation_South", 650) };
		foreach(GameObject middle in all._Allmiddlestations) middle.AddComponent<Collider>();
		// Entry k holds k, so an angle read back shows which key was used.
		all.StationRotationValues=Enumerable.Range(0, 100).Select(key => (float)key).ToArray();
		// Entry i is 120+10i, giving 120 to 210; level 2 is expected to get 130, entry 1.
		all.StationTimervalues=Enumerable.Range(0, 10).Select(level => 120+level*10).ToArray();
		all.Peopleobj=Make("Crowd");
		all.sunlight=Make("Sun").AddComponent<Light>();
		all.dayskybox=Sky("Day");
		all.evingskybox=Sky("Evening");
		all.snowskybox=Sky("Snow");
		all.desertskybox=Sky("Desert");
		all.darkskybox=Sky("Dark");
		all.Rainparticals=Make("Rain");
		all.Snowparticals=Make("Snow");
		all.Level2help=Make("Level2help", null, false);
		all.Level3help=Make("Level3help", null, false);
		all.Station=Make("Stations", null, false);
		all.Substaion=Make("Substations", null, false);
		all.Mapobjs=Make("Mapobjs", null, false);
		// Two announcements with two sources each; Allstaionsanouncementsstatus is expected to
		// mute or unmute all four.
		all._Allstationanouncements=new StationAnouncement[2];
		for(int i=0;i<2;i++)
		{
			StationAnouncement anouncement=Make("Anouncement").AddComponent<StationAnouncement>();
			anouncement._Allaudiosources=new[] { anouncement.gameObject.AddComponent<AudioSource>(), anouncement.gameObject.AddComponent<AudioSource>() };
			all._Allstationanouncements[i]=anouncement;
		}

		Engine engine=Make("Engine", null, true, 300).AddComponent<Engine>();
		engine._Enginebodies=new Rigidbody[2];
		for(int i=0;i<2;i++)
		{
			// Bogies at (300, 0) and (300, -10), both tagged Playerbhogies; only the first gets
			// CheckTrigger.
			engine._Enginebodies[i]=Make("Bhogie", engine.gameObject, true, 300, -10*i).AddComponent<Rigidbody>();
			engine._Enginebodies[i].gameObject.tag="Playerbhogies";
		}
		engine._Enginebodies[0].gameObject.AddComponent<CheckTrigger>();
		// Look targets at x 290 and 310, 10 ahead of the front bogie; camera points 15 and 30
		// behind it.
		engine.Lookobj=Make("Lookobj", engine.gameObject, true, 290, 10);
		engine.Lookobj1=Make("Lookobj1", engine.gameObject, true, 310, 10);
		engine.Campoint=Make("Campoint", engine.gameObject, true, 300, -15);
		engine.Campoint2=Make("Campoint2", engine.gameObject, true, 300, -30);

		GameObject camera=Make("Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Camfollow>().Target=new GameObject[2];

		UIcontrols ui=Make("UI").AddComponent<UIcontrols>();
		ui._Resumepage=Make("Resumepage", null, false);
		// The title has no text until a crash sets it; OtherContactsDoNotCrash checks that it
		// stays null.
		ui._Resumepagetitletext=Make("Title", ui._Resumepage).AddComponent<Text>();

		GameObject train=Make("AItrain", null, true, 500);
		AItrain ai=train.AddComponent<AItrain>();
		ai._Thisanim=train.AddComponent<Animator>();
		ai._Passtrainclip=new AudioClip { name="Passtrain" };
		ai._Allbogies=new Rigidbody[2];
		ai._Signalboards=new Animator[2];
		for(int i=0;i<2;i++)
		{
			// The bogies start kinematic, and Enablerigidbodies is expected to turn that off.
			ai._Allbogies[i]=Make("AIbogie", train, true, 500, -10*i).AddComponent<Rigidbody>();
			ai._Allbogies[i].isKinematic=true;
			ai._Allbogies[i].gameObject.AddComponent<AudioSource>();
			// Signals at x 400 and 450 start with their Animator off.
			ai._Signalboards[i]=Make("Signal", null, true, 400+i*50).AddComponent<Animator>();
			ai._Signalboards[i].enabled=false;
		}
		// The part the engine hits is a child of the train, so deactivating the train also takes
		// it out of the hierarchy.
		GameObject hit=Make("AIhit", train, true, 500);
		hit.AddComponent<AItrainhitcheck>();
		hit.AddComponent<Collider>();
		hit.AddComponent<AudioSource>();

		CharactersHandler passengers=Make("Passengers").AddComponent<CharactersHandler>();
		// The list starts empty though four passengers follow; the tests expect all four listed
		// after the first frame.
		passengers._Allchars=new List<Charactermove>();
		for(int i=0;i<4;i++)
		{
			// Levels alternate 1, 2, 1, 2; passengers 0 and 1 walk to the front bogie, 2 and 3 to
			// the rear one.
			Charactermove passenger=Make("Passenger", passengers.gameObject, true, 305, i-10).AddComponent<Charactermove>();
			passenger.Level=1+i%2;
			passenger._Bhogiepoint=engine._Enginebodies[i/2].gameObject;
		}

		GameObject wheel=Make("Wheel");
		wheel.layer=8;
		wheel.AddComponent<Rigidbody>();
		wheel.AddComponent<Tyrecheck>();
		GameObject crate=Make("Crate");
		// The crate stays kinematic until something touches it, per CrateStaysKinematicUntilHit.
		crate.AddComponent<Rigidbody>().isKinematic=true;
		crate.AddComponent<TriggerEnter>();
	}
}
