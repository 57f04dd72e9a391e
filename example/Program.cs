// Does Unity's part: registers the scenes, loads build index 0 and runs the commands read from
// standard input, one a line, printing the engine stand-in's log.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

// Makes float.TryParse and int.Parse read "1.5" with a dot whatever the machine's locale, and
// makes printed numbers use dots too.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Exactly two arguments give the screen's width and height in pixels, and int.Parse throws on a
// non-number; any other count keeps Screen's defaults.
if (args.Length == 2)
{
	Screen.width = int.Parse(args[0]);
	Screen.height = int.Parse(args[1]);
}
Scenes.Register();
Host.Load(0);
const string usage = "commands: tap X Y | drag X0 Y0 X1 Y1 | wait S | spawn NAME X Y Z | show NAME";
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	// Every word after the command becomes a float, or NaN where it won't parse, so numbers checks
	// count and validity together: "tap 10 x" gives [10, NaN] and prints the usage.
	var n = words.Skip(1).Select(w => float.TryParse(w, out var f) ? f : float.NaN).ToArray();
	bool numbers(int count) => n.Length == count && !n.Any(float.IsNaN);
	// Only the current scene's prefabs are searched, and only on a five-word line; for spawn, n[0]
	// is the name's NaN, which is why the check skips it.
	var prefab = Host.prefabs.FirstOrDefault(p => words.Length == 5 && p.name == words[1]);
	var found = Host.objects.FirstOrDefault(o => words.Length == 2 && o.name == words[1]);
	if (words[0] == "tap" && numbers(2)) Play.Tap(n[0], n[1]);
	else if (words[0] == "drag" && numbers(4)) Play.Drag(n[0], n[1], n[2], n[3]);
	else if (words[0] == "wait" && numbers(1)) Play.Wait(n[0]);
	else if (words[0] == "spawn" && prefab != null && !n.Skip(1).Any(float.IsNaN))
		Object.Instantiate(prefab, new Vector3(n[1], n[2], n[3]), Quaternion.identity);
	else if (words[0] == "show" && found != null) Show(found);
	else Console.WriteLine(usage);
}

static void Show(GameObject go)
{
	Console.WriteLine($"{go.name} at {go.transform.position} rotation {go.transform.rotation} active {go.activeSelf}");
	foreach (var script in go.GetComponents<MonoBehaviour>())
		Console.WriteLine("  " + script.GetType().Name + ": " + string.Join(" ", script.GetType()
			.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(f => f.Name + "=" + Text(f.GetValue(script)))));
	foreach (var element in go.GetComponents<GUIElement>())
		Console.WriteLine($"  {element.GetType().Name} on screen at {element.GetScreenRect()}");
}

// Engine objects print their name, or "none" when null or destroyed; arrays print each element the
// same way.
static string Text(object v) =>
	v is Object o ? (o ? o.name : "none") : v is Array a ? "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]" : v?.ToString() ?? "none";
