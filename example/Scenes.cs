using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds what each scene file would hold (objects named as the scripts name
/// them, their colliders, components and public fields) and feeds time, taps and shots. The
/// example and the tests share it; every decision is the scripts'.
/// </summary>
public static class Scenes
{
	public const float Step = 0.02f;
	static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	public static GameObject Get(string name) => objects.TryGetValue(name, out var found) ? found : null;

	/// <summary>
	/// Objects of the last scene are dropped; statics and PlayerPrefs stay, as in Unity. Each scene
	/// ends its load with its first frame, where its scripts wake and start.
	/// </summary>
	static void Open()
	{
		Engine.Clear();
		objects.Clear();
	}

	static GameObject Make(string name, float x, float y, float z, float size = 1)
	{
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		made.transform.localScale = new Vector3(size, size, size);
		objects[name] = made;
		return made;
	}

	static GameObject Button(string name, float x, float y, float z = 5, float size = 0.2f)
	{
		var button = Make(name, x, y, z, size);
		button.AddComponent<BoxCollider>();
		return button;
	}

	static void MakeCameraAndSound(float x, float y, float z)
	{
		Make("Main Camera", x, y, z).AddComponent<Camera>();
		Make("ButtonclickSound", 0, 0, -10).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Sets a script's public fields by name, as a scene file does.
	/// </summary>
	static void SetFields(Component script, Dictionary<string, object> fields)
	{
		foreach (var field in fields)
			script.GetType().GetField(field.Key).SetValue(script, field.Value);
	}

	/// <summary>
	/// The main menu, with MenuPage or, for the backup, MenuPageBackup. The sliding buttons wait
	/// off screen, ten units beside and four above where the intro puts them.
	/// </summary>
	public static void Menu(bool backup)
	{
		Open();
		MakeCameraAndSound(0.17f, 3, -4);
		Get("Main Camera").transform.eulerAngles = new Vector3(0, 30, 0);
		Button("ClassicMode", 0.13f, -2.6f);
		Button("No-ads", -1.7f, -2.6f);
		Button("rate-us", 1.7f, -2.6f);
		var signIn = Button("gSign", 2, 1, 5, 0);
		signIn.AddComponent<SpriteRenderer>();
		var page = backup ? (Component)Make("MenuPageBackup", 0, 0, 0).AddComponent<MenuPageBackup>()
			: Make("MenuPage", 0, 0, 0).AddComponent<MenuPage>();
		SetFields(page, new Dictionary<string, object>
		{
			["cam"] = Get("Main Camera"),
			["title"] = Make("title", 0.17f, 0.8f, 6, 0),
			["arcadeMode"] = Button("ArcadeModeBtn", 10.13f, 2.4f),
			["timeMode"] = Button("TimeModeBtn", 10.13f, 2.17f),
			["moreGamesBtn"] = Button("MoreGamesBtn", 10.13f, 1.94f),
			["storeBtn"] = Button("StoreBtn", 11.7f, 3.8f),
			["settingsBtn"] = Button("SettingBtn", 12, 3.8f),
			["leaderboardBtn"] = Button("LeaderBoard", -11.42f, 3.8f),
			["acheivementBtn"] = Button("AchiveMent", -11.7f, 3.8f),
			["arrow"] = Make("arrow", 5, 3, 0),
			["cracked"] = Make("cracked", 0.63f, -0.65f, 6.9f),
			["target"] = Make("target", 0.63f, -0.65f, 7),
			["signInBtn"] = signIn,
			["gSignSkins"] = new[] { new Sprite { name = "gSignOut" }, new Sprite { name = "gSignIn" } },
		});
		Engine.Frame(Step);
	}

	/// <summary>
	/// The level-select screen of a world, as the world screen opens it.
	/// </summary>
	public static void Levels(int world)
	{
		Open();
		WorldSelection.melsavoCountforLevels = world;
		MakeCameraAndSound(0, 0, 0);
		var panel = Make("sharepanel", 0, 0, 1);
		panel.SetActive(false);
		Make("Sharetesting", 0, 0, 0).AddComponent<Sharetesting>().sharepanel = panel;
		var panels = new Dictionary<string, object>();
		for (int w = 1; w <= 4; w++)
		{
			panels["lockWorld" + w] = Make("lockWorld" + w, 50, 0, 20);
			panels["unlockWorld" + w] = Make("unlockWorld" + w, 50, 0, 20);
		}
		SetFields(Make("LevelSelection", 0, 0, 0).AddComponent<LevelSelection>(), panels);
		for (int i = 1; i <= 20; i++)
			Button("Icon" + i, -2 + (i - 1) % 5, 1.5f - (i - 1) / 5, 5, 0.5f).AddComponent<LVMouseDetector>().isLocked = i >= 19;
		Button("home", -5, 3).AddComponent<LVMouseDetector>();
		Button("backbtn", -4, 3).AddComponent<LVMouseDetector>();
		Button("moregames", -3, -3);
		Button("MoregamesBtn", -1.5f, -3);
		Button("Unlock-levels", 0, -3);
		Button("Unlock-bows", 1.5f, -3);
		Engine.Frame(Step);
	}

	/// <summary>
	/// A level: spinners, six targets (target1 standing), the ring, the ground and a GUI button.
	/// </summary>
	public static void Play()
	{
		Open();
		MakeCameraAndSound(0, 0, 0);
		Make("GameController", 0, 0, 0).AddComponent<GameController>();
		Make("pillar", -4, 0, 10).AddComponent<PillerRotate>();
		Make("spinner", 4, 0, 10).AddComponent<PRotate>();
		var targets = new Dictionary<string, object>();
		for (int i = 1; i <= 6; i++)
		{
			var target = Button("target" + i, i - 3.5f, -2, 10, 0.5f);
			target.transform.eulerAngles = new Vector3(i == 1 ? 0 : 90, 0, 0);
			target.AddComponent<TargetAnimScriptS>();
			targets["target" + i] = target;
		}
		SetFields(Make("TargetAnimL6", 0, 0, 0).AddComponent<TargetAnimL6>(), targets);
		var ring = Make("ring", 0, 2, 10);
		ring.AddComponent<MeshCollider>().isTrigger = true;
		ring.AddComponent<Rigidbody>().useGravity = false;
		ring.AddComponent<RingTween>();
		var ground = Button("ground", 0, -5, 10);
		ground.transform.localScale = new Vector3(20, 0.1f, 20);
		ground.AddComponent<GroundCollider>();
		Make("GUIButton", 0, 0, 0).AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 100);
		Engine.Frame(Step);
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step); i++)
			Engine.Frame(Step);
	}

	public static void TapAt(float x, float y)
	{
		Engine.Tap(x, y);
		Engine.Frame(Step);
	}

	/// <summary>
	/// Taps the screen point where the object is seen through Camera.main.
	/// </summary>
	public static void Tap(string name)
	{
		var point = Camera.main.WorldToScreenPoint(Get(name).transform.position);
		TapAt(point.x, point.y);
	}

	/// <summary>
	/// Puts the arrow on the object, and runs a frame.
	/// </summary>
	public static void Shoot(string name)
	{
		var arrow = Get("arr(Clone)");
		if (arrow == null)
		{
			arrow = Button("arr(Clone)", 0, 0, 0, 0.1f);
			arrow.AddComponent<Rigidbody>();
		}
		arrow.transform.position = Get(name).transform.position;
		Engine.Frame(Step);
	}
}
