// The example program: it plays Unity's part for the scripts in src/, one command a line from
// standard input (menu, backup, levels W, play, wait S, tap NAME, tap X Y, shoot NAME, show NAME,
// prefs KEY, screen W H, fit NAME), and prints what the scripts and stand-ins print.
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
string line;
while ((line = Console.ReadLine()) != null)
{
	var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0)
		continue;
	Console.WriteLine("> " + string.Join(" ", word));
	try
	{
		Run(word);
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
	{
		Console.WriteLine("cannot do: " + string.Join(" ", word));
	}
}

static void Run(string[] word)
{
	string name = string.Join(" ", word[1..]);
	var target = Scenes.Get(name);
	switch (word[0])
	{
		case "menu": Scenes.Menu(false); break;
		case "backup": Scenes.Menu(true); break;
		case "levels": Scenes.Levels(int.Parse(word[1])); break;
		case "play": Scenes.Play(); break;
		case "wait": Scenes.Wait(float.Parse(word[1])); break;
		case "tap" when word.Length == 3 && float.TryParse(word[1], out float x): Scenes.TapAt(x, float.Parse(word[2])); break;
		case "prefs": Console.WriteLine(name + " = " + PlayerPrefs.GetInt(name)); break;
		case "screen": Screen.SetResolution(int.Parse(word[1]), int.Parse(word[2]), true); break;
		case "tap" or "shoot" or "show" or "fit" when target == null: Console.WriteLine("no object named " + name); break;
		case "tap": Scenes.Tap(name); break;
		case "shoot": Scenes.Shoot(name); break;
		case "show": Show(target); break;
		case "fit": Console.WriteLine(name + " pixelInset " + GUIUtils.FindAndFit(name).pixelInset); break;
		default: Console.WriteLine("unknown command: " + word[0]); break;
	}
}

static void Show(GameObject target)
{
	var t = target.transform;
	string text = $"{target.name}: position {t.position} rotation {t.eulerAngles} scale {t.localScale} active {target.activeInHierarchy}";
	var collider = target.GetComponent<Collider>();
	if (collider != null)
		text += $" collider enabled {collider.enabled} isTrigger {collider.isTrigger}";
	var body = target.GetComponent<Rigidbody>();
	if (body != null)
		text += $" useGravity {body.useGravity} isKinematic {body.isKinematic}";
	var sprite = target.GetComponent<SpriteRenderer>();
	if (sprite != null)
		text += " sprite " + sprite.sprite?.name;
	var gui = target.GetComponent<GUITexture>();
	if (gui != null)
		text += " pixelInset " + gui.pixelInset;
	Console.WriteLine(text);
}
