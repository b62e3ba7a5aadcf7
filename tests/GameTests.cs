/*
 * xUnit tests that build the game's scenes through Scenes and the stub Host, then drive frames,
 * contacts and direct calls and check the state that results. Game state lives in statics
 * (AllstationsContainer, UIcontrols, Levelselction, Settingspage, the Physics ignore set) that
 * outlive scene loads, so parallel runs are turned off and each test sets what it relies on before
 * loading. Load resets the layer pairs, registers the builders, loads the scene and runs one
 * frame, so Awake, Start and a first Update have happened before any assertion. Timings count
 * frames at the stub's fixed 0.02 s, 50 a second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

public class GameTests {
	static GameObject Find(string name) => Scenes.Find(name);

	/// <summary>
	/// The reset is the opposite of what CheckLayers expects, so a passing check shows that the
	/// loaded scene's scripts changed both pairs.
	/// </summary>
	static void Load(string scene)
	{
		Physics.IgnoreLayerCollision(0, 8, false);
		Physics.IgnoreLayerCollision(8, 8, true);
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Frame();
	}

	/// <summary>
	/// The destination is always 7 ("Park"); every static is set before Load, because Load runs the
	/// start-up frame right away.
	/// </summary>
	static AllstationsContainer Theme(int start=3, int level=1, string sub="")
	{
		AllstationsContainer.MainstationNumber=start;
		AllstationsContainer.DestinationStationNumber=7;
		AllstationsContainer.TargetSubStationName=sub;
		UIcontrols.LevelNumber=level;
		Load("Theme1");
		return AllstationsContainer.Obj;
	}

	/// <summary>
	/// True when the station's arrow child is active on its own.
	/// </summary>
	static bool Arrow(GameObject station) => station.GetComponent<CheckStation>().Finderobj.activeSelf;

	static void CheckLayers(string body)
	{
		// 50 differs from the stub's default of 7, so the scene must have raised it.
		Assert.Equal(50, Find(body).GetComponent<Rigidbody>().maxAngularVelocity);
		Assert.True(Physics.GetIgnoreLayerCollision(0, 8));
		Assert.False(Physics.GetIgnoreLayerCollision(8, 8));
	}

	[Fact]
	public void LevelButtonLoadsItsTheme()
	{
		Load("Menu");
		Menu menu=Find("Menu").GetComponent<Menu>();
		Assert.True(menu.Levelscontainer.activeSelf);
		Assert.False(menu.Loadingset.activeSelf);
		// The test expects level 2 to take its theme from ThemeNumber[1]; an empty Theme2 builder
		// lets the load go through without throwing.
		menu.ThemeNumber[1]=2;
		Host.Scenes["Theme2"]=() => { };
		menu.GotoLevelNow(2);
		// The menu's objects are gone from Host.Objects after the load, but the references held
		// here still answer.
		Assert.False(menu.Levelscontainer.activeSelf);
		Assert.True(menu.Loadingset.activeSelf);
		Assert.Equal(2, UIcontrols.LevelNumber);
		Assert.Equal("Theme2", Application.loadedLevelName);
	}

	[Fact]
	public void MenuWheelSpinsUpAfterTheFirstFrame()
	{
		Screen.sleepTimeout=0;
		Load("Menu");
		CheckLayers("Menuwheel");
		Rigidbody wheel=Find("Menuwheel").GetComponent<Rigidbody>();
		// -1 is SleepTimeout.NeverSleep.
		Assert.Equal(-1, Screen.sleepTimeout);
		// No spin after the first frame; five more frames must bring it to the cap of 50.
		Assert.Equal(0, wheel.angularVelocity.x);
		Host.Frame(5);
		Assert.Equal(50, wheel.angularVelocity.x, 3);
	}

	[Fact]
	public void SignTurnsOnceIn15Seconds()
	{
		Load("Menu");
		Transform sign=Find("Sign").transform;
		// 375 frames are 7.5 s, half the turn, so z is 30-180 = -150; after 775 frames in all it
		// sits a full 360 below the start, at -330.
		Host.Frame(375);
		Vector3 half=sign.eulerAngles;
		Host.Frame(400);
		Assert.Equal(new[] { 10f, 20f }, new[] { half.x, half.y });
		Assert.Equal(-150, half.z, 1);
		Assert.Equal(-330, sign.eulerAngles.z, 3);
	}

	[Fact]
	public void CanvasComesBackOnWhenEnabled()
	{
		Load("Menu");
		Canvashandler canvas=Find("Canvas").GetComponent<Canvashandler>();
		// Disabling the three parts and then cycling the object sends OnDisable and OnEnable
		// through Host.Toggle; the test expects Canvashandler to turn them back on.
		canvas._Thiscanvas.enabled=canvas._Thiscanvasscaler.enabled=canvas._Thisgraphicraycaster.enabled=false;
		canvas.gameObject.SetActive(false);
		canvas.gameObject.SetActive(true);
		Assert.True(canvas._Thiscanvas.enabled && canvas._Thiscanvasscaler.enabled && canvas._Thisgraphicraycaster.enabled);
	}

	[Fact]
	public void LevelSetsUpStartAndDestination()
	{
		AllstationsContainer all=Theme(3, 2);
		GameObject start=all._Allstations[3];
		Assert.True(start.activeSelf);
		// 37 comes straight from StationRotationValues, where entry k is k; 130 is timer entry 1
		// for level 2; index 7 names "Park".
		Assert.Equal(37, start.transform.eulerAngles.y);
		Assert.False(all._AllstationFinishpoints[3].activeSelf);
		Assert.Equal(130, all.AssignTimervalue);
		Assert.Equal("Park", AllstationsContainer.TargetDestinationName);
		// The crowd is expected to take the start station's position and turn.
		Assert.Equal(start.transform.position, all.Peopleobj.transform.position);
		Assert.Equal(37, all.Peopleobj.transform.eulerAngles.y);
		Assert.True(Arrow(all._AllstationFinishpoints[7]));
	}

	[Fact]
	public void WeatherFollowsTheStartStation()
	{
		AllstationsContainer all=Theme(5);
		// Start 5 gives snow and start 8 desert; 228/255 is the expected red of the snow fog
		// colour.
		Assert.Equal(("Snow", 0.004f, 1f, true, false), (RenderSettings.skybox.name, RenderSettings.fogDensity, all.sunlight.intensity, all.Snowparticals.activeSelf, all.Rainparticals.activeSelf));
		Assert.Equal(228/255f, RenderSettings.fogColor.r, 3);
		all=Theme(8);
		Assert.Equal(("Desert", 0.0025f, false), (RenderSettings.skybox.name, RenderSettings.fogDensity, all.Snowparticals.activeSelf));
		Dictionary<string, int> seen=new Dictionary<string, int>();
		// Start 3 chooses among three kinds of weather at random, so 600 loads put Dark near 200;
		// rainactive must match rain particles, fog 0.007 and sun 0.4 all at once.
		for(int i=0;i<600;i++)
		{
			all=Theme(3);
			seen[RenderSettings.skybox.name]=seen.GetValueOrDefault(RenderSettings.skybox.name)+1;
			Assert.Equal(all.rainactive, all.Rainparticals.activeSelf && RenderSettings.fogDensity==0.007f && all.sunlight.intensity==0.4f);
		}
		Assert.Equal(new[] { "Dark", "Day", "Evening" }, seen.Keys.OrderBy(k => k));
		// Day, evening and rain come alike often.
		Assert.InRange(seen["Dark"], 160, 240);
	}

	[Fact]
	public void ArrowGoesOnTheTargetSubStation()
	{
		// Sub name "South" is expected to light only Middlestation_South's arrow, while the
		// destination's arrow stays off.
		AllstationsContainer all=Theme(3, 1, "South");
		Assert.True(Arrow(all._Allmiddlestations[1]));
		Assert.False(Arrow(all._Allmiddlestations[0]));
		Assert.False(Arrow(all._AllstationFinishpoints[7]));
	}

	[Fact]
	public void LevelStartPlacesCameraAndShowsStations()
	{
		AllstationsContainer all=Theme();
		// Start station 3 is at (300, 0, 0).
		Assert.Equal(all._Allstations[3].transform.position, Camfollow.Obj.transform.position);
		Assert.True(all.Station.activeSelf && all.Substaion.activeSelf && all.Mapobjs.activeSelf);
	}

	[Fact]
	public void HelpPanelsAndInappFlagsFollowTheLevel()
	{
		// Each case is (level, timer index, expected Level2help, Level3help, level in-app flag,
		// upgrade in-app flag); the flags are static, so each round clears them first.
		foreach(var (level, index, shown) in new[] { (9, 2, (true, false, true, false)), (8, 1, (false, true, false, true)), (1, 4, (false, false, false, true)) })
		{
			Levelselction.IsInappshowninLevel=Upgradepage.IsInappShownInUpgrade=false;
			Levelselction.AssignTimerIndexvalue=index;
			AllstationsContainer all=Theme(3, level);
			Assert.Equal(shown, (all.Level2help.activeSelf, all.Level3help.activeSelf, Levelselction.IsInappshowninLevel, Upgradepage.IsInappShownInUpgrade));
		}
	}

	[Fact]
	public void LeavingAStationRearmsTheOthers()
	{
		AllstationsContainer all=Theme();
		GameObject middle=all._Allmiddlestations[0];
		// The middle station is shut and its collider off before the call, so the test sees both
		// restored.
		middle.SetActive(false);
		middle.GetComponent<Collider>().enabled=false;
		all.EnableStationsNow("Harbour");
		// Every finish point except the one named is expected to be active again.
		Assert.Equal(new[] { "Finish_Harbour" }, all._AllstationFinishpoints.Where(f => !f.activeSelf).Select(f => f.name));
		Assert.True(middle.activeSelf && middle.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void AnnouncementsMuteAndUnmute()
	{
		AllstationsContainer all=Theme();
		AudioSource[] sources=all._Allstationanouncements.SelectMany(a => a._Allaudiosources).ToArray();
		// true is expected to mute all four announcement sources, false to unmute them.
		all.Allstaionsanouncementsstatus(true);
		Assert.All(sources, s => Assert.True(s.mute));
		all.Allstaionsanouncementsstatus(false);
		Assert.All(sources, s => Assert.False(s.mute));
	}

	[Fact]
	public void AItrainEventsDriveBogiesSoundAndSignals()
	{
		Theme();
		AItrain ai=Find("AItrain").GetComponent<AItrain>();
		// These Animator event methods are called directly, because the stub Animator never plays
		// the clips that would fire them.
		ai.Enablerigidbodies();
		Assert.All(ai._Allbogies, b => Assert.False(b.isKinematic));
		ai.StartsoundNow();
		AudioSource sound=ai._Allbogies[0].GetComponent<AudioSource>();
		Assert.True(sound.isPlaying && sound.loop && sound.clip==ai._Passtrainclip);
		Assert.All(ai._Signalboards, s => Assert.True(s.enabled && s.triggers.Contains("Shownow")));
		ai.StopSoundNow();
		Assert.False(sound.isPlaying);
		ai.Disableobjectnow();
		Assert.False(ai.gameObject.activeSelf);
	}

	[Fact]
	public void CrashOpensTheResumePageTwoSecondsLater()
	{
		// Mute is on only while the scene starts, so a muted hit sound afterwards shows the
		// setting is read at start-up.
		Settingspage.isMute=true;
		Theme();
		Settingspage.isMute=false;
		GameObject hit=Find("AIhit");
		Assert.True(hit.GetComponent<AudioSource>().mute);
		// The contact goes to AIhit and the front bogie; the train is expected to shut down and
		// the title to read CRASHED! at once.
		Host.Contact(hit, Engine.Obj._Enginebodies[0].gameObject);
		Assert.False(hit.transform.parent.gameObject.activeSelf || hit.transform.parent.GetComponent<Animator>().enabled || hit.GetComponent<Collider>().enabled);
		Assert.Equal("CRASHED!", UIcontrols.Obj._Resumepagetitletext.text);
		// 95 frames are 1.9 s, short of the two-second delay; 10 more reach 2.1 s.
		Host.Frame(95);
		Assert.False(UIcontrols.Obj._Resumepage.activeSelf);
		Host.Frame(10);
		Assert.True(UIcontrols.Obj._Resumepage.activeSelf);
	}

	[Fact]
	public void OtherContactsDoNotCrash()
	{
		Theme();
		GameObject hit=Find("AIhit");
		// The crate is not a player bogie; 150 frames, 3 s, outlast the crash delay, and nothing
		// must have changed.
		Host.Contact(hit, Find("Crate"));
		Host.Frame(150);
		Assert.True(hit.activeInHierarchy && hit.GetComponent<Collider>().enabled);
		Assert.Null(UIcontrols.Obj._Resumepagetitletext.text);
		Assert.False(UIcontrols.Obj._Resumepage.activeSelf);
	}

	/// <summary>
	/// Starts a level, sets speed and view, optionally holds the camera through IsCameraEnable, and
	/// runs one frame.
	/// </summary>
	static Transform Follow(int view, float speed, bool still=false)
	{
		Theme();
		Engine.Obj.Enginespeed=speed;
		Camfollow.Obj.Camview=view;
		Camfollow.Obj.IsCameraEnable=still;
		Host.Frame();
		return Camfollow.Obj.transform;
	}

	[Fact]
	public void ChaseCameraFollowsTheEngine()
	{
		Transform cam=Follow(3, 20);
		// -0.6 is one twenty-fifth of the way from z 0 toward Campoint at z -15; Lookobj1 at (310,
		// 10) lies 45 degrees off straight ahead from (300, 0), and 1.35 is 3% of that.
		Assert.Equal(-0.6, cam.position.z, 3);
		// The first fast step already turns toward Lookobj1.
		Assert.Equal(1.35, cam.eulerAngles.y, 2);
	}

	[Fact]
	public void CameraViewsPickTheirTargets()
	{
		Transform cam=Follow(3, 2);
		// At speed 2 the camera covers a fifth of the way to Campoint (-3 of -15) and turns toward
		// Lookobj, 45 degrees the other way; view 4's -1.2 is a twenty-fifth of the way to
		// Campoint2 at z -30.
		Assert.Equal(-3, cam.position.z, 3);
		Assert.Equal(-1.35, cam.eulerAngles.y, 2);
		cam=Follow(4, 20);
		Assert.Equal(-1.2, cam.position.z, 3);
		Assert.Equal(-4.18, cam.eulerAngles.y, 2);
	}

	[Fact]
	public void CameraStaysStillWhileDisabledAndMovesBetweenParents()
	{
		Transform cam=Follow(3, 20, true);
		// Held still, the camera keeps its start placement at station 3.
		Assert.Equal(new Vector3(300, 0, 0), cam.position);
		Camfollow.Obj.SetCameraAsChild();
		// The test expects SetCameraAsChild to move the camera onto Lookobj; unparenting then
		// keeps that world position.
		Assert.Equal(Engine.Obj.Lookobj.transform, cam.parent);
		Assert.Equal(Engine.Obj.Lookobj.transform.position, cam.position);
		Camfollow.Obj.SetCameraPosition();
		Assert.Null(cam.parent);
		Assert.Equal(Engine.Obj.Lookobj.transform.position, cam.position);
	}

	[Fact]
	public void OnlyPassengersOfTheLevelBoard()
	{
		Theme();
		// The level-2 passengers, 1 and 3, start about 10.3 and 5.8 units from their bogies; at
		// 0.04 a frame that is at most about 258 frames, within 400.
		CharactersHandler.CheckCharacterLevel=2;
		CharactersHandler.Obj.MoveCharactersIntoBhogie();
		Host.Frame(400);
		List<Charactermove> chars=CharactersHandler.Obj._Allchars;
		Assert.Equal(4, chars.Count);
		Assert.All(chars, c => Assert.Equal((c.Level==1, c.Level==1), (c.gameObject.activeSelf, c.transform.position.x==305)));
	}

	[Fact]
	public void LogViewerDrawsTheLoggedMessages()
	{
		Theme();
		Debug.Log("Level log");
		Host.Frame();
		// Reporter is made first in the scene, so it is listening before the other scripts log;
		// Drawn is refilled every frame, so the frame after Debug.Log shows both messages.
		Assert.Contains("Exists...in targetstation", Host.Drawn);
		Assert.Contains("Level log", Host.Drawn);
	}

	[Fact]
	public void CrateStaysKinematicUntilHit()
	{
		Theme();
		Rigidbody crate=Find("Crate").GetComponent<Rigidbody>();
		// Ten frames of play leave the crate kinematic; only the contact with the crowd is
		// expected to free it.
		Host.Frame(10);
		Assert.True(crate.isKinematic);
		Host.Contact(crate.gameObject, Find("Crowd"));
		Assert.False(crate.isKinematic);
	}

	[Fact]
	public void WheelSpinCapAndLayers()
	{
		// The theme's wheel must pass the same checks as the menu's.
		Theme();
		CheckLayers("Wheel");
	}
}
