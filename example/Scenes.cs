/*
 * Builds each scene's objects in code when Host loads it: build index 0 is the main menu, 1 and 2
 * are campaign battles, the names "1", "2" and "3" are versus battles, and 5 is a lone main-menu
 * button. Obj, Tex, Txt and Box make every object, GUI element and collider. Battle wires two
 * ControlAm sides that point at each other, Army gives each side its spawn slots and tanks, and
 * Tank builds a tank's hit zones around its Heal.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, in place of Unity's scene files, with each field wired as the
/// inspector would. Art is blank placeholders: textures and clips that have only a name (and a length).
/// GUI elements sit at screen position 0,0, so their pixel insets are screen pixels on 800 x 480.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Register(0, MainMenu);
		Host.Register(1, () => Battle(1));
		Host.Register(2, () => Battle(2));
		// Each map name gets a versus battle: Battle(0) makes Side set company false, so Army
		// builds the slots but no placed tanks.
		foreach (var map in new[] { "1", "2", "3" }) Host.Register(map, () => Battle(0));
		Host.Register(5, () => Tex("MainMenu", null, 20, 420, 100, 50).gameObject.AddComponent<MainM>());
	}

	static void MainMenu()
	{
		var m = Obj("Menu", null).AddComponent<Menu>();
		m.mapselecctstring = new[] { "", "Desert", "Forest", "Snow" };
		m.mapstring = Txt("MapName", null, 340, 440, "Map");
		m.mapstring.gameObject.AddComponent<GUItextreg>();
		m.VersusButton = Tex("Versus", null, 50, 360, 150, 50);
		m.VersusButton.gameObject.AddComponent<_GUIClasses>();
		m.SinglePlayerButton = Tex("SinglePlayer", null, 250, 360, 150, 50);
		m.tutorial = Tex("Tutorial", null, 450, 360, 150, 50);
		var versus = m.VersusPanel = Obj("VersusPanel", null);
		m.gui1VS1start = Tex("Start", versus, 650, 20, 120, 50);
		m.AxcountGui = Tex("AxisCount", versus, 50, 290, 100, 40);
		m.axisT = Txt("AxisCountText", versus, 160, 300, "");
		m.AmcountGui = Tex("AmericanCount", versus, 450, 290, 100, 40);
		m.AmScoreLabel = Txt("AmericanCountText", versus, 560, 300, "");
		m.max = 2;
		// Entry 0 is null and entries 1 and 2 hold tank art, so max = 2 equals the last index with
		// a texture.
		m.axisTankT = new Texture[] { null, Art("Tiger"), Art("PanzerIV") };
		m.amTankT = new Texture[] { null, Art("Sherman"), Art("Pershing") };
		(m.axisTankGui0, m.axisTankT0) = Slot("AxisSlot1", versus, 50);
		(m.axisTankGui1, m.axisTankT1) = Slot("AxisSlot2", versus, 140);
		(m.axisTankGui2, m.axisTankT2) = Slot("AxisSlot3", versus, 230);
		(m.axisTankGui3, m.axisTankT3) = Slot("AxisSlot4", versus, 320);
		(m.amTankGui0, m.amTankT0) = Slot("AmericanSlot1", versus, 450);
		(m.amTankGui1, m.amTankT1) = Slot("AmericanSlot2", versus, 540);
		(m.amTankGui2, m.amTankT2) = Slot("AmericanSlot3", versus, 630);
		(m.amTankGui3, m.amTankT3) = Slot("AmericanSlot4", versus, 720);
		m.singPlayer = Obj("SinglePlayerPanel", null);
		m.sload = Obj("Loading", null, false);
		Mission(m, 1, 50);
		Mission(m, 2, 250);
		var music = Obj("Music", null).AddComponent<SoundPlay>();
		music.Sound = music.gameObject.AddComponent<AudioSource>();
		music.Clip = new[] { Clip("Track1", 30), Clip("Track2", 40) };
		music.ClipCount = 2;
		music.clipstels = Clip("Heartbeat", 5);
	}

	/// <summary>
	/// Both textures share one 80 x 80 rect at height 180, and the picture is the button's child,
	/// so hiding the panel hides both; the button comes first in the returned pair.
	/// </summary>
	static (GUITexture, GUITexture) Slot(string name, GameObject panel, float x)
	{
		var button = Tex(name, panel, x, 180, 80, 80);
		return (button, Tex(name + "Picture", button.gameObject, x, 180, 80, 80));
	}

	/// <summary>
	/// Mission 1 gives nammission 0 and levl 1, a button at x 50 with a Lock1 child; every mission
	/// shares the menu's one hidden Loading object.
	/// </summary>
	static void Mission(Menu m, float number, float x)
	{
		var mission = Tex("Mission" + number, m.singPlayer, x, 100, 150, 50).gameObject.AddComponent<GotoCompany>();
		mission.menu = m;
		mission.nammission = number - 1;
		mission.levl = number;
		mission.loked = Obj("Lock" + number, mission.gameObject);
		mission.load = m.sload;
	}

	/// <summary>A versus battle for mission 0, else that campaign mission.</summary>
	static void Battle(float mission)
	{
		var control = Obj("Control", null);
		control.AddComponent<controlMach>().Axis = true;
		// The Next buttons sit at x 20 and 680, and each side's hidden win object is named for the
		// other side's victory.
		var axis = Side("Axis", control, mission, 20, "AmericansWin");
		var american = Side("American", control, mission, 680, "AxisWins");
		axis.Axis = american.American = true;
		axis.enemy = american;
		american.enemy = axis;
		var camera = Obj("SpawnCamera", null);
		// Axis slots and tanks stand at x -10 and American ones at x 10; both sides' slots share
		// one SpawnCamera object.
		Army(axis, -10, camera, ("Tiger", 30), ("PanzerIV", 20));
		Army(american, 10, camera, ("Sherman", 20), ("Pershing", 30));
		var pause = Tex("Pause", null, 370, 420, 60, 50).gameObject.AddComponent<Puse>();
		pause.pause = Obj("PausePanel", null, false);
		pause.Yes = Txt("Yes", pause.pause, 300, 240, "Yes");
		pause.CancelText = Txt("Cancel", pause.pause, 450, 240, "Cancel");
		Tex("MainMenu", null, 20, 420, 100, 50).gameObject.AddComponent<MainM>();
		var aim = Tex("Aim", null, 0, 0, 0, 0).gameObject.AddComponent<AimingButton>();
		aim.AimTexture = Art("Aim");
		aim.AimNot = Art("AimNot");
		aim.posx = 2;
		aim.posy = 4;
		aim.wid = aim.heig = 8;
		Obj("Camera", null).AddComponent<swipe1>().minSwipeDistX = 20;
		Obj("TurretView", null).AddComponent<swipe>().minSwipeDistX = 20;
		var stick = Tex("Joystick", null, 20, 100, 120, 120).gameObject;
		stick.AddComponent<Joystick>();
		Obj("Turret", null).AddComponent<Game2_Player2>().rightJoystick = stick;
		// Host.Prefab takes mine and shell out of the scene's objects, so frames don't run their
		// scripts; components added afterwards still stay on them.
		Host.Prefab(Obj("mine", null)).AddComponent<BlastForce>();
		var shell = Host.Prefab(Obj("shell", null));
		shell.AddComponent<BlastDamage>();
		shell.AddComponent<ParticleEmitter>();
	}

	/// <summary>
	/// company is true only for mission 1 or 2 here; Battle(0) gives a versus side.
	/// </summary>
	static ControlAm Side(string name, GameObject control, float mission, float x, string win)
	{
		var side = Obj(name, null).AddComponent<ControlAm>();
		side.control = control;
		side.company = mission > 0;
		side.mission = mission;
		side.butNext = Tex(name + "Next", side.gameObject, x, 20, 100, 50);
		side.win = Obj(win, null, false);
		return side;
	}

	/// <summary>The side's tank prefabs (entry 0 unused), its four spawn slots 10 apart along z, and on a
	/// campaign mission its two tanks already placed at slots 1 and 2.</summary>
	static void Army(ControlAm side, float x, GameObject camera, params (string name, float armour)[] types)
	{
		// One entry per type plus an unused null entry 0: two types give [null, Tiger, PanzerIV],
		// all prefabs at the origin. All four slots get this same array.
		var tanks = new GameObject[types.Length + 1];
		for (int i = 1; i < tanks.Length; i++) tanks[i] = Host.Prefab(Tank(types[i - 1].name, types[i - 1].armour, Vector3.zero));
		for (int i = 1; i <= 4; i++)
		{
			var slot = Obj(side.gameObject.name + "Slot" + i, null).AddComponent<Amspawn>();
			// Slot i stands at z 10 * (i - 1): slot 1 at 0, slot 4 at 30.
			slot.transform.position = new Vector3(x, 0, 10 * (i - 1));
			slot.slotNumber = i;
			slot.main = side;
			slot.Tank = tanks;
			slot.spawnCamera = camera;
			slot.company = side.company;
		}
		if (!side.company) return;
		// Both counts start at 2, the two placed tanks; each conrtol's Update takes one from
		// tankno on the first frame its heal is false.
		side.namOfTank = side.tankno = 2;
		side.tank = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// These tanks are built fresh rather than copied from the prefabs, and they stay in
			// the scene; tank i stands at z 10 * i, the position of slot i + 1.
			side.tank[i] = Tank(types[i].name, types[i].armour, new Vector3(x, 0, 10 * i));
			side.tank[i].GetComponent<conrtol>().comand = side;
		}
	}

	/// <summary>A tank: conrtol and Heal on a body box with a Rigidbody, and its hit zones. Shells of
	/// calibre 60 pierce hull armour and turret armour (armour + 10).</summary>
	static GameObject Tank(string name, float armour, Vector3 at)
	{
		var tank = Obj(name, null);
		var control = tank.AddComponent<conrtol>();
		var heal = tank.AddComponent<Heal>();
		heal.tankcontrol = control;
		heal.heal = 100;
		heal.oneShot = true;
		heal.expl = Obj("Explosion", tank, false);
		heal.expl.AddComponent<DestroyPastTime>();
		heal.fire = Obj("Fire", tank, false);
		heal.down = Box(tank);
		tank.AddComponent<Rigidbody>();
		var hull = Zone(tank, heal, "Hull");
		hull.armored = armour;
		hull.detonat = true;
		hull.solder1hg = Obj("Burst", tank, false);
		var turret = Zone(tank, heal, "Turret");
		// Turret armour is hull armour plus 10: a Tiger gets 30 on the hull and 40 on the turret.
		turret.armored = armour + 10;
		turret.Turret = true;
		heal.Hull = hull.collider;
		heal.turret = turret.collider;
		var left = Zone(tank, heal, "TrackL");
		var right = Zone(tank, heal, "TrackR");
		left.truck = right.truck = true;
		heal.truckL = left.collider;
		heal.truckR = right.collider;
		// Crew zones 1 to 4 are wired through reflection by field name (solder1h, solder1hg,
		// Heal.solder1 and so on); if one of those names no longer exists, GetField gives null and
		// building the scene throws.
		for (int i = 1; i <= 4; i++)
		{
			var crew = Zone(tank, heal, "Crew" + i);
			crew.soldier = true;
			typeof(TankDamageZone).GetField("solder" + i + "h").SetValue(crew, true);
			typeof(TankDamageZone).GetField("solder" + i + "hg").SetValue(crew, Obj("Crew" + i + "Fire", tank, false));
			typeof(Heal).GetField("solder" + i).SetValue(heal, crew.gameObject);
		}
		// This is set last: children keep their local offsets, so moving the tank carries all its
		// zones and effects along.
		tank.transform.position = at;
		return tank;
	}

	static TankDamageZone Zone(GameObject tank, Heal heal, string name)
	{
		// Each zone is its own child object with its own 2 x 1 x 3 box, and every zone gets
		// calibre 60.
		var zone = Obj(name, tank).AddComponent<TankDamageZone>();
		zone.collider = Box(zone.gameObject);
		zone.heal = heal;
		zone.tank = heal.tankcontrol;
		zone.calibre = 60;
		return zone;
	}

	static Collider Box(GameObject go)
	{
		var box = go.AddComponent<Collider>();
		box.size = new Vector3(2, 1, 3);
		return box;
	}

	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static GUITexture Tex(string name, GameObject parent, float x, float y, float width, float height)
	{
		var t = Obj(name, parent).AddComponent<GUITexture>();
		t.pixelInset = new Rect(x, y, width, height);
		// The texture is a placeholder named after the object, so the Pause button shows art named
		// Pause.
		t.texture = Art(name);
		return t;
	}

	static GUIText Txt(string name, GameObject parent, float x, float y, string text)
	{
		var t = Obj(name, parent).AddComponent<GUIText>();
		t.pixelOffset = new Vector2(x, y);
		t.fontSize = 20;
		t.text = text;
		return t;
	}

	static Texture2D Art(string name) => new Texture2D { name = name };
	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
}
