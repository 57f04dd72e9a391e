/*
 * Plays the game's scenes through simulated taps, drags, waits and frames, then checks components,
 * scene numbers, stored preferences and captured console output. Each test starts from the state
 * the constructor resets and finds objects by name among those the host holds. That state is
 * static and shared, so the assembly attribute below turns off parallel runs; otherwise one test's
 * preferences, screen size or console writer could change under another.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, each played through the example's scenes with touches and frames, and the rules
/// they rest on. At 800 x 480 a GUI element's inset is in pixels.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Console output is redirected here so tests can search it for messages such as "Loading
	/// shown" or count "Music plays".
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor resets every static setting
	/// before each one.
	/// </summary>
	public JobTests()
	{
		System.Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 800;
		Screen.height = 480;
		Scenes.Register();
	}

	/// <summary>
	/// First throws when no object has the name, and with duplicate names it takes whichever comes
	/// first in Host.objects. Shown reads activeSelf, so an object counts as shown even under an
	/// inactive parent.
	/// </summary>
	static GameObject Find(string name) => Host.objects.First(o => o.name == name);
	static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	static bool Shown(string name) => Find(name).activeSelf;

	/// <summary>
	/// Taps the centre of the element's screen rectangle; a rect at (100, 360) sized 150 x 50 is
	/// tapped at (175, 385).
	/// </summary>
	static void Tap(string name)
	{
		var r = Get<GUIElement>(name).GetScreenRect();
		Play.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	static void OpenMenu(string panel)
	{
		Host.Load(0);
		Play.Wait(0.3f);
		Tap(panel);
	}

	[Fact]
	public void MenuWritesTheChoicesAndLoadsTheMap()
	{
		// Setting missionnow first checks that starting a versus game leaves stored mission
		// progress at 1.
		PlayerPrefs.SetFloat("missionnow", 1);
		OpenMenu("SinglePlayer");
		Tap("Versus");
		Assert.True(Shown("VersusPanel") && !Shown("SinglePlayerPanel"));
		Tap("MapName");
		Tap("MapName");
		Assert.Equal("Forest", Get<GUIText>("MapName").text);
		Tap("AxisCount");
		Tap("AxisCount");
		Assert.True(Shown("AxisSlot2") && !Shown("AxisSlot3"));
		// One tap on the second axis slot is expected to store 2 in slotAx1, one index lower than
		// the slot's name, and show PanzerIV.
		Tap("AxisSlot2");
		Assert.Equal("PanzerIV", Get<GUITexture>("AxisSlot2Picture").texture.name);
		Tap("Start");
		Assert.Equal("2", Host.scene);
		Assert.Contains("Loading shown", log.ToString());
		Assert.Equal((2f, 2f, 1f), (PlayerPrefs.GetFloat("axisF"), PlayerPrefs.GetFloat("slotAx1"), PlayerPrefs.GetFloat("missionnow")));
	}

	[Fact]
	public void CountsAndSlotsWrapAndTheMapSkipsEntryZero()
	{
		OpenMenu("Versus");
		Assert.False(Shown("SinglePlayerPanel"));
		// With no choices made, Start must leave the game in scene 0.
		Tap("Start");
		Assert.Equal(0, Host.scene);
		// Five taps wrap the count: only the first slot stays shown and axisF reads 1, where two
		// taps in the test above give 2.
		for (int i = 0; i < 5; i++) Tap("AxisCount");
		Assert.True(Shown("AxisSlot1") && !Shown("AxisSlot2") && !Shown("AxisSlot3") && !Shown("AxisSlot4"));
		Tap("AmericanSlot4");
		Tap("AmericanSlot4");
		// Four map taps end on Desert with mapnow at 1.
		for (int i = 0; i < 4; i++) Tap("MapName");
		var menu = Get<Menu>("Menu");
		Assert.Equal((1f, 1f, 1f), (menu.axisF, menu.slotAl3, menu.mapnow));
		Assert.Equal("Desert", Get<GUIText>("MapName").text);
	}

	[Fact]
	public void TutorialOpensAndItsMainMenuButtonComesBack()
	{
		Host.Load(0);
		Tap("Tutorial");
		Assert.Equal(5, Host.scene);
		Tap("MainMenu");
		Assert.Equal(0, Host.scene);
	}

	[Fact]
	public void MissionTwoOpensOnlyOnceMissionOneIsWon()
	{
		OpenMenu("SinglePlayer");
		Tap("Mission2");
		Assert.True(Shown("Lock2"));
		Assert.Equal(0, Host.scene);
		PlayerPrefs.SetFloat("missionnow", 1);
		OpenMenu("SinglePlayer");
		Assert.False(Shown("Lock2"));
		Tap("Mission2");
		Assert.Equal(2, Host.scene);
		Assert.Contains("Loading shown", log.ToString());
	}

	[Fact]
	public void SlotsSpawnTheChosenTanksOnlyInVersus()
	{
		// slotAx0 set to 2 gives PanzerIV and slotAx1 set to 1 gives Tiger, in that order; with
		// axisF at 2 only two clones are expected, so slotAx2 spawns nothing.
		PlayerPrefs.SetFloat("axisF", 2);
		PlayerPrefs.SetFloat("slotAx0", 2);
		PlayerPrefs.SetFloat("slotAx1", 1);
		PlayerPrefs.SetFloat("slotAx2", 1);
		Host.Load("1");
		Play.Wait(0.2f);
		var tanks = Host.objects.Where(o => o.name.EndsWith("(Clone)")).ToList();
		Assert.Equal(new[] { "PanzerIV(Clone)", "Tiger(Clone)" }, tanks.Select(t => t.name));
		var first = tanks[0].GetComponent<conrtol>();
		Assert.Equal((1f, "Axis", "SpawnCamera"), (first.id, first.comand.name, first.cam.name));
		Assert.Equal(Find("AxisSlot1").transform, first.muveTank);
		Assert.Equal(first.muveTank, tanks[0].transform.parent);
		Assert.Equal(0.03452959f, tanks[0].transform.localScale.x);
		// Loading the same scene by number rather than by name is expected to spawn no clones.
		Host.Load(1);
		Play.Wait(0.2f);
		Assert.DoesNotContain(Host.objects, o => o.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void NextButtonsStepThroughTheTanksAndPassTheTurn()
	{
		PlayerPrefs.SetFloat("axisF", 2);
		PlayerPrefs.SetFloat("AmF", 1);
		Host.Load("1");
		var turn = Get<controlMach>("Control");
		var axis = Get<ControlAm>("Axis");
		// The first two AxisNext taps happen while muvedAI is set; the turn must stay with the
		// Axis after the third tap and pass to American1 only on the fourth.
		axis.muvedAI = true;
		Tap("AxisNext");
		Tap("AxisNext");
		axis.muvedAI = false;
		Tap("AxisNext");
		Assert.True(turn.Axis && axis.enabled);
		Tap("AxisNext");
		Assert.True(!turn.Axis && turn.American1 && !axis.enabled);
		Tap("AmericanNext");
		Assert.True(turn.Axis && !turn.American1 && axis.enabled && !Get<ControlAm>("American").enabled);
	}

	[Fact]
	public void AxisLossOnAMissionShowsTheWinAndStoresProgress()
	{
		Host.Load(1);
		// Both axis tanks at zero health count as an Axis loss, and missionnow must go from its
		// cleared value to 1.
		Get<Heal>("Tiger").heal = Get<Heal>("PanzerIV").heal = 0;
		Play.Wait(0.1f);
		Assert.True(Shown("AmericansWin") && !Shown("AxisWins"));
		Assert.Equal(1, PlayerPrefs.GetFloat("missionnow"));
	}

	[Fact]
	public void ZonesHitArmourTracksAndCrew()
	{
		Host.Load(1);
		var heal = Get<Heal>("Tiger");
		var tank = Get<conrtol>("Tiger");
		// The hull, left track, second crew and zero-calibre turret hits together must leave
		// health at 70; the Crew2 zone sets solder1, one index lower.
		Get<TankDamageZone>("Hull").Coll();
		Get<TankDamageZone>("TrackL").Coll();
		Get<TankDamageZone>("Crew2").Coll();
		var turret = Get<TankDamageZone>("Turret");
		turret.calibre = 0;
		turret.Coll();
		Assert.Equal(70, heal.heal);
		Assert.True(tank.truckdel && tank.solder1 && !tank.solder2);
		Assert.True(Shown("Burst") && Shown("Crew2Fire"));
		// After 3.1 seconds the burst and the hit crew's object are hidden while the hull stays
		// shown.
		Play.Wait(3.1f);
		Assert.True(!Shown("Burst") && Shown("Hull") && !Shown("Crew2"));
	}

	[Fact]
	public void DestroyedTankBurnsAndLeavesTheCountOnce()
	{
		Host.Load(1);
		var heal = Get<Heal>("Tiger");
		heal.heal = 0;
		Play.Wait(0.1f);
		Assert.True(Shown("Explosion") && Shown("Fire"));
		Assert.Equal("die", heal.gameObject.tag);
		// With Fire switched off by hand and health pushed further below zero, Fire must stay
		// hidden and tankno stay at 1, so the death handling runs once.
		Find("Fire").SetActive(false);
		heal.heal = -10;
		Play.Wait(0.1f);
		Assert.False(Shown("Fire"));
		Assert.Equal(1, Get<ControlAm>("Axis").tankno);
		// A crew hit after death, followed by Off, must leave Crew3Fire hidden.
		Get<TankDamageZone>("Crew3").Coll();
		heal.Off();
		Assert.False(Shown("Crew3Fire"));
	}

	[Fact]
	public void MineHitsAndPushesOnlyWithinItsRadius()
	{
		Host.Load(1);
		// Within one frame the mine at (-10, 0, -3) must take 50 health from Tiger and give it 4
		// units of z velocity, while PanzerIV stays at 100 health and at rest.
		var mine = GameObject.Instantiate(Host.prefabs.First(p => p.name == "mine"), new Vector3(-10, 0, -3), Quaternion.identity);
		Host.Frame();
		Assert.Equal(50, Get<Heal>("Tiger").heal);
		Assert.False(Get<conrtol>("Tiger").solder4);
		Assert.Equal(4, Get<Rigidbody>("Tiger").velocity.z, 3);
		Assert.Equal(100, Get<Heal>("PanzerIV").heal);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("PanzerIV").velocity);
		// A destroyed Unity object tests false, so this checks the mine removes itself within a
		// second.
		Play.Wait(1);
		Assert.False(mine);
	}

	class Target : MonoBehaviour
	{
		public float damage;
		/// <summary>
		/// Hits add to damage, so several in one frame sum rather than overwrite.
		/// </summary>
		public void ApplyDamage(float hitPoints) => damage += hitPoints;
	}

	static Target TargetAt(float z)
	{
		var target = new GameObject("target").AddComponent<Target>();
		target.gameObject.AddComponent<Collider>();
		target.gameObject.AddComponent<Rigidbody>();
		target.transform.position = new Vector3(0, 0, z);
		return target;
	}

	[Fact]
	public void ShellDamagesPushesAndSmokesWithinItsRadius()
	{
		Host.Load(1);
		// At 2.5 units the near target must take 60 damage and 5 z velocity, and at 6 the far one
		// nothing, so the radius lies between them.
		var near = TargetAt(2.5f);
		var far = TargetAt(6);
		var shell = ((GameObject)GameObject.Instantiate(Host.prefabs.First(p => p.name == "shell"), Vector3.zero, Quaternion.identity)).GetComponent<ParticleEmitter>();
		Host.Frame();
		Assert.Equal(60, near.damage, 3);
		Assert.Equal(5, near.rigidbody.velocity.z, 3);
		Assert.Equal((0f, 0f), (far.damage, far.rigidbody.velocity.z));
		Assert.True(shell.emit);
		// Emission must stop by 0.5 seconds and the shell be destroyed 2 seconds later.
		Play.Wait(0.5f);
		Assert.False(shell.emit);
		Play.Wait(2);
		Assert.False(shell);
	}

	[Fact]
	public void PauseStopsTimeUntilCancelAndYesGoesToTheMenu()
	{
		Host.Load("1");
		Tap("Pause");
		// Host.time must not advance through a one-second wait while paused.
		var time = Host.time;
		Play.Wait(1);
		Assert.Equal(time, Host.time);
		Assert.True(Shown("PausePanel"));
		Tap("Cancel");
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		Tap("Pause");
		Tap("Yes");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Host.scene);
	}

	[Fact]
	public void GuiIsScaledForAScreenOtherThan800x480()
	{
		// 1600 x 960 is twice 800 x 480 on both axes, so the expected inset and font size are the
		// 800 x 480 values doubled.
		Screen.width = 1600;
		Screen.height = 960;
		Host.Load(0);
		Host.Frame();
		var inset = Get<GUITexture>("Versus").pixelInset;
		Assert.Equal((100f, 720f, 300f, 100f), (inset.x, inset.y, inset.width, inset.height));
		var map = Get<GUIText>("MapName");
		Assert.Equal((680f, 880f, 40), (map.pixelOffset.x, map.pixelOffset.y, map.fontSize));
	}

	[Fact]
	public void AimShowsOnlyForATouchBegunOnIt()
	{
		Host.Load("1");
		// The touch at (250, 90) is the centre of the aim inset, which spans x 200 to 300 and y 60
		// to 120.
		Host.Frame(Play.At(250, 90, TouchPhase.Began));
		var aim = Get<GUITexture>("Aim");
		Assert.Equal((200f, 60f, 100f, 60f), (aim.pixelInset.x, aim.pixelInset.y, aim.pixelInset.width, aim.pixelInset.height));
		var button = aim.GetComponent<AimingButton>();
		Assert.Same(button.AimTexture, aim.texture);
		// A moved touch at the same point must show AimNot, because only a touch that began there
		// shows the aim.
		Host.Frame(Play.At(250, 90, TouchPhase.Moved));
		Assert.Same(button.AimNot, aim.texture);
	}

	[Fact]
	public void SidewaysDragTurnsTheViewWhileHeld()
	{
		Host.Load("1");
		Play.Drag(400, 300, 600, 300);
		var camera = Find("Camera").transform.rotation;
		Assert.True(camera.y > 0 && Find("TurretView").transform.rotation.y > 0);
		// After release, half a second must leave the camera where the drag left it.
		Play.Wait(0.5f);
		Assert.Equal(camera, Find("Camera").transform.rotation);
		Play.Drag(600, 300, 400, 300);
		Assert.True(Find("Camera").transform.rotation.y < camera.y);
		Host.Load("1");
		Host.Frame(Play.At(400, 300, TouchPhase.Began));
		// For a pure Y rotation, 2·atan2(y, w) in degrees is the heading; 100 held frames must
		// turn it to about 200.
		for (int i = 0; i < 100; i++) Host.Frame(Play.At(600, 300, TouchPhase.Moved));
		var turret = Find("TurretView").transform.rotation;
		Assert.InRange(System.Math.Atan2(turret.y, turret.w) * 360 / System.Math.PI, 199, 201);
	}

	[Fact]
	public void JoystickSetsTheTurretHeading()
	{
		Host.Load("1");
		Play.Drag(80, 160, 200, 160);
		var heading = Find("Turret").transform.rotation;
		// A 90-degree Y heading gives y and w of sin 45° and cos 45°, both about 0.707.
		Assert.Equal((0f, 0.707f, 0f, 0.707f), (heading.x, (float)System.Math.Round(heading.y, 3), heading.z, (float)System.Math.Round(heading.w, 3)));
		Assert.Equal(0, Get<Joystick>("Joystick").position.x);
	}

	[Fact]
	public void MusicPlaysATrackThenTheHeartbeatInTurn()
	{
		Host.Load(0);
		Host.Frame();
		var sound = Get<AudioSource>("Music");
		var track = sound.clip;
		// The track plays its full length, Heartbeat follows for about five seconds, then a Track
		// clip returns; each change logs "Music plays", three in all.
		Play.Wait(track.length - 0.1f);
		Assert.Equal(track, sound.clip);
		Play.Wait(0.2f);
		Assert.Equal("Heartbeat", sound.clip.name);
		Play.Wait(4.8f);
		Assert.Equal("Heartbeat", sound.clip.name);
		Play.Wait(0.2f);
		Assert.StartsWith("Track", sound.clip.name);
		Assert.Equal(3, Regex.Matches(log.ToString(), "Music plays").Count);
	}

	[Fact]
	public void ExplosionGoesTwoSecondsAfterItShows()
	{
		Host.Load(1);
		Get<Heal>("Tiger").heal = 0;
		Host.Frame();
		var explosion = Find("Explosion");
		// The explosion must still exist at 1.9 seconds and be destroyed by 2.1.
		Play.Wait(1.9f);
		Assert.True(explosion);
		Play.Wait(0.2f);
		Assert.False(explosion);
	}
}
