/*
 * Runs the game scripts through the example's scenes and checks what they print and how they move
 * objects. Each test builds a scene with Scenes, advances time with Wait in frames of Scenes.Step,
 * taps objects through Camera.main, and reads everything written to Console from the captured
 * output. PlayerPrefs, sign-in, screen size and the scripts' static fields outlive a scene, so the
 * constructor resets them, and tests never run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the scripts as the example's scenes join them. The engine's state is static, so
/// each test starts from a fresh scene, empty PlayerPrefs and signed out.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts with an empty writer.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Opening a scene drops only objects and pending calls, so everything static that a test may
	/// change is reset here first.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		PlayGameServicesHandler.Instance.Logout();
		MenuPage.signInFromAch = MenuPage.signInFromLB = false;
		MenuPageBackup.signInFromAch = MenuPageBackup.signInFromLB = false;
		Loading.levelName = Application.loadedLevelName = null;
		// The GUI fitting test switches to 1920 by 1080, and later taps depend on the 1280 by 720
		// centre.
		Screen.SetResolution(1280, 720, true);
		Console.SetOut(output);
	}

	string Printed() => output.ToString();

	void Tapped(string name, string printed)
	{
		// The output is cleared first, so Contains can match only what this tap's single frame
		// printed.
		output.GetStringBuilder().Clear();
		Scenes.Tap(name);
		Assert.Contains(printed, Printed());
	}

	static string Skin() => Scenes.Get("gSign").GetComponent<SpriteRenderer>().sprite.name;

	static Vector3 Rotation(string name) => Scenes.Get(name).transform.eulerAngles;

	/// <summary>
	/// Reads a public static bool by name from either menu class; a misspelt name makes GetField
	/// return null and the cast throw.
	/// </summary>
	static bool Flag(bool backup, string name) => (bool)(backup ? typeof(MenuPageBackup) : typeof(MenuPage)).GetField(name).GetValue(null);

	[Fact]
	public void MenuIntroCracksSlidesButtonsInAndSignsInOnTheFirstRunOnly()
	{
		Scenes.Menu(false);
		// 4.1 s is 205 frames of 0.02 s; the cracked object must still be hidden then and showing
		// after ten more frames.
		Scenes.Wait(4.1f);
		Assert.False(Scenes.Get("cracked").activeInHierarchy);
		Scenes.Wait(0.2f);
		Assert.True(Scenes.Get("cracked").activeInHierarchy);
		Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
		Scenes.Wait(3.7f);
		// Each sliding button must end ten units left of its start (or right, for those that start
		// left) and four units below it, for example ArcadeModeBtn from (10.13, 2.4) to (0.13,
		// -1.6).
		foreach (var (name, x, y) in new[] { ("ArcadeModeBtn", 0.13f, -1.6f), ("TimeModeBtn", 0.13f, -1.83f),
			("MoreGamesBtn", 0.13f, -2.06f), ("StoreBtn", 1.7f, -0.2f), ("SettingBtn", 2f, -0.2f),
			("LeaderBoard", -1.42f, -0.2f), ("AchiveMent", -1.7f, -0.2f) })
		{
			Assert.Equal(x, Scenes.Get(name).transform.position.x, 3);
			Assert.Equal(y, Scenes.Get(name).transform.position.y, 3);
		}
		Assert.Equal(0.25f, Scenes.Get("gSign").transform.localScale.x, 3);
		Assert.True(PlayGameServicesHandler.Instance.IsSignedIn());
		// PlayerPrefs survive the reload, so a second menu load must not sign in again.
		PlayGameServicesHandler.Instance.Logout();
		Scenes.Menu(false);
		Scenes.Wait(8);
		Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
	}

	[Theory]
	[InlineData(false, "SceneManager.LoadScene: ")]
	[InlineData(true, "Application.LoadLevel: ")]
	public void MenuTapsSetTheModeAndAskForTheirScenesAndServices(bool backup, string load)
	{
		Scenes.Menu(backup);
		// Eight seconds let the intro finish, so each button is tapped where it comes to rest.
		Scenes.Wait(8);
		Tapped("ClassicMode", load + "Loading");
		Assert.Equal("ClassicMode", Loading.levelName);
		Assert.True(Flag(backup, "classicMode"));
		Tapped("TimeModeBtn", load + "Loading");
		Assert.Equal("WorldSelection", Loading.levelName);
		Assert.False(Flag(backup, "classicMode"));
		Assert.True(Flag(backup, "timerModeBool"));
		Tapped("ClassicMode", load + "Loading");
		Tapped("ArcadeModeBtn", load + "WorldSelection");
		Assert.False(Flag(backup, "classicMode"));
		Assert.False(Flag(backup, "timerModeBool"));
		Tapped("SettingBtn", load + "SettingPage");
		Tapped("StoreBtn", load + "StorePage");
		Tapped("No-ads", "JStore.BuyNoads: not paid");
		Tapped("MoreGamesBtn", "AdsManager.ShowMoreGames");
		Tapped("AchiveMent", "GSConfig.ShowAchievements");
		Tapped("LeaderBoard", "GSConfig.ShowLeaderBoard");
		output.GetStringBuilder().Clear();
		Scenes.Tap("rate-us");
		// Pixel (5, 5) maps to world point (-6.18, -0.55) under a camera at (0.17, 3). No button
		// stands there, so neither tap may print anything.
		Scenes.TapAt(5, 5);
		Assert.Equal("", Printed());
	}

	[Fact]
	public void SignInButtonSignsInThenOutAndShowsTheSignedOutSkin()
	{
		PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
		Scenes.Menu(false);
		Scenes.Wait(8);
		Assert.Equal("gSignIn", Skin());
		Scenes.Tap("gSign");
		Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
		Assert.Equal("gSignOut", Skin());
		Scenes.Tap("gSign");
		Assert.True(PlayGameServicesHandler.Instance.IsSignedIn());
	}

	[Fact]
	public void PendingSignInReopensItsPanelAtStartUntilMenuPageSignsInOrOut()
	{
		// A pending achievements sign-in must reopen its panel during the load frame, with no
		// Wait.
		MenuPage.signInFromAch = true;
		Scenes.Menu(false);
		Assert.Equal("gSignOut", Skin());
		Assert.DoesNotContain("GSConfig.ShowLeaderBoard", Printed());
		MenuPage.signInFromLB = true;
		Scenes.Menu(false);
		// Output was not cleared between loads. Two achievement prints mean the flag stayed set
		// through the second load, and Split's length minus one counts the occurrences.
		Assert.Equal(2, Printed().Split("GSConfig.ShowAchievements").Length - 1);
		Assert.Equal(1, Printed().Split("GSConfig.ShowLeaderBoard").Length - 1);
		Scenes.Wait(8);
		Scenes.Tap("gSign");
		Assert.False(MenuPage.signInFromAch || MenuPage.signInFromLB);
		PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
		// With the user already signed in, the backup menu must show both panels during its load
		// and then clear both flags.
		MenuPageBackup.signInFromAch = MenuPageBackup.signInFromLB = true;
		output.GetStringBuilder().Clear();
		Scenes.Menu(true);
		Assert.Equal("gSignIn", Skin());
		Assert.Contains("GSConfig.ShowAchievements", Printed());
		Assert.Contains("GSConfig.ShowLeaderBoard", Printed());
		Assert.False(MenuPageBackup.signInFromAch || MenuPageBackup.signInFromLB);
	}

	[Fact]
	public void BackupMenuUnlocksLevelsAddsScoreOnEachLoadAndIgnoresSignIn()
	{
		Scenes.Menu(true);
		Scenes.Menu(true);
		Assert.Equal(20, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// Two loads giving 3000000 means each load adds 1500000.
		Assert.Equal(3000000, PlayerPrefs.GetInt(gameEnum.TotalScore));
		Assert.Equal("gSignOut", Skin());
		Scenes.Wait(8);
		Scenes.Tap("gSign");
		Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
	}

	[Fact]
	public void LevelIconsSaveTheirLevelAndLockedIconsDoNothing()
	{
		Scenes.Levels(1);
		// Scenes locks only icons 19 and 20, so icons 1 to 18 must each save their own number as
		// Level.
		for (int i = 1; i <= 18; i++)
		{
			Tapped("Icon" + i, "Application.LoadLevel: CharacterSelection");
			Assert.Equal(i, PlayerPrefs.GetInt("Level"));
		}
		Assert.Equal("Icon18", LVScript.clicked_on);
		output.GetStringBuilder().Clear();
		Scenes.Tap("Icon19");
		Scenes.Tap("Icon20");
		Assert.Equal(18, PlayerPrefs.GetInt("Level"));
		Assert.Equal("", Printed());
		Tapped("home", "Application.LoadLevel: MenuPage");
		Tapped("backbtn", "Application.LoadLevel: WorldSelection");
	}

	[Fact]
	public void LevelScreenStoreButtonsWorkOnlyWhileTheSharePanelIsClosed()
	{
		Scenes.Levels(1);
		Tapped("moregames", "Application.OpenURL: market://search?q=pub:Sample Studio");
		Tapped("MoregamesBtn", "Application.OpenURL: market://search?q=pub:Sample Studio");
		Tapped("Unlock-levels", "JStore.BuyLevels: not paid");
		Tapped("Unlock-bows", "JStore.BuyBows: not paid");
		// With the share panel open, neither a store tap nor an icon tap may print anything or
		// save Level.
		Sharetesting.ins.sharepanel.SetActive(true);
		output.GetStringBuilder().Clear();
		Scenes.Tap("Unlock-levels");
		Scenes.Tap("Icon3");
		Assert.Equal("", Printed());
		Assert.False(PlayerPrefs.HasKey("Level"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void ChosenWorldBringsItsPanelsToZeroAndTheOthersToHundred(int world)
	{
		Scenes.Levels(world);
		for (int w = 1; w <= 4; w++)
			foreach (var panel in new[] { "lockWorld" + w, "unlockWorld" + w })
				Assert.Equal(world > 4 ? 50 : w == world ? 0 : 100, Scenes.Get(panel).transform.position.x);
	}

	[Fact]
	public void GuiButtonIsFittedToTheScreenWidth()
	{
		Scenes.Play();
		// The resolution changes after the scene loads, so FindAndFit must read the current width:
		// 1920 / 1280 = 1.5, so 200 by 100 becomes 300 by 150.
		Screen.SetResolution(1920, 1080, true);
		var inset = GUIUtils.FindAndFit("GUIButton").pixelInset;
		Assert.Equal(300, inset.width, 3);
		Assert.Equal(150, inset.height, 3);
	}

	[Fact]
	public void TargetsAreHitInOrderAndAllCollidersGoOffAfterTheSixth()
	{
		Scenes.Play();
		// Target2 is hit before target1 has fallen, so target1 must stay standing and the hit must
		// not count.
		Scenes.Shoot("target2");
		Scenes.Wait(2);
		Assert.Equal(0, Rotation("target1").x);
		for (int i = 1; i <= 6; i++)
		{
			// Shoot reuses one arrow, and moving it to each target makes a new contact, so target2
			// counts on its second hit.
			Scenes.Shoot("target" + i);
			Scenes.Wait(2);
			Assert.Equal(90, Rotation("target" + i).x, 3);
			if (i < 6)
				Assert.Equal(0, Rotation("target" + (i + 1)).x, 3);
			// Only the next target's collider may stay enabled, and none may after the sixth hit.
			var live = Enumerable.Range(1, 6).Where(j => Scenes.Get("target" + j).GetComponent<BoxCollider>().enabled);
			Assert.Equal(i < 6 ? new[] { i + 1 } : new int[0], live);
		}
	}

	[Fact]
	public void ArrowInTheRingDropsItFreezesTheArrowAndStopsTweensButOtherObjectsDoNot()
	{
		Scenes.Play();
		var ring = Scenes.Get("ring");
		// A non-arrow object resting in the ring must leave its trigger and gravity unchanged.
		Scenes.Get("target1").transform.position = ring.transform.position;
		Scenes.Wait(0.1f);
		Assert.True(ring.GetComponent<MeshCollider>().isTrigger);
		Assert.False(ring.GetComponent<Rigidbody>().useGravity);
		Scenes.Shoot("ground");
		iTween.MoveTo(Scenes.Get("spinner"), iTween.Hash("x", 0, "time", 1));
		// A second arrow is built outside Scenes, so Get still returns the first one, which lies
		// on the ground and must stay non-kinematic.
		var later = new GameObject("arr(Clone)");
		later.AddComponent<BoxCollider>();
		later.AddComponent<Rigidbody>();
		later.transform.position = ring.transform.position;
		Scenes.Wait(1);
		// Contacts run before Update in each frame, so the stopped tween never moves the spinner
		// from x 4.
		Assert.Equal(4, Scenes.Get("spinner").transform.position.x);
		Assert.False(ring.GetComponent<MeshCollider>().isTrigger);
		Assert.True(ring.GetComponent<Rigidbody>().useGravity);
		Assert.True(later.GetComponent<Rigidbody>().isKinematic);
		Assert.False(Scenes.Get("arr(Clone)").GetComponent<Rigidbody>().isKinematic);
	}

	[Theory]
	[InlineData(16, true)]
	[InlineData(17, true)]
	[InlineData(18, true)]
	[InlineData(15, false)]
	public void SpinnerTurnsAboutZAndThePillarAboutYOnlyOnLevels16To18(int level, bool aboutY)
	{
		Scenes.Levels(2);
		// The tap saves Level, and GameController reads it in Awake when Play loads.
		Scenes.Tap("Icon" + level);
		Scenes.Play();
		var spun = Rotation("spinner").z;
		Scenes.Wait(0.1f);
		// After five frames the spinner's z must have advanced by 315 degrees modulo 360, compared
		// to two decimal places.
		Assert.Equal((spun + 315) % 360, Rotation("spinner").z, 2);
		Assert.Equal(aboutY, Rotation("pillar").y != 0);
		Assert.Equal(!aboutY, Rotation("pillar").z != 0);
	}
}
