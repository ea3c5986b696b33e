// Plain stand-ins for the phone's services, which are not rebuilt: the store, the ads service,
// sign-in with achievements and leaderboards, and the native alert. Each prints what it was asked.
using System;

/// <summary>
/// The store always answers unpaid: nothing here unlocks anything.
/// </summary>
public class JStore
{
	public static JStore instance = new JStore();

	public void BuyLevels() { Console.WriteLine("JStore.BuyLevels: not paid"); }
	public void BuyBows() { Console.WriteLine("JStore.BuyBows: not paid"); }
	public void BuyNoads() { Console.WriteLine("JStore.BuyNoads: not paid"); }
}

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public void ShowMoreGames() { Console.WriteLine("AdsManager.ShowMoreGames"); }
}

public enum SignInEvent { None }

/// <summary>
/// Sign-in state is kept in memory: AuthenticateOrLogin signs in, Logout signs out.
/// </summary>
public class PlayGameServicesHandler
{
	public static PlayGameServicesHandler Instance = new PlayGameServicesHandler();
	bool signedIn;

	public bool IsSignedIn() => signedIn;

	public void AuthenticateOrLogin(SignInEvent signInEvent)
	{
		signedIn = true;
		Console.WriteLine("PlayGameServicesHandler.AuthenticateOrLogin: signed in");
	}

	public void Logout()
	{
		signedIn = false;
		Console.WriteLine("PlayGameServicesHandler.Logout: signed out");
	}
}

public static class GSConfig
{
	public static void ShowAchievements() { Console.WriteLine("GSConfig.ShowAchievements"); }
	public static void ShowLeaderBoard() { Console.WriteLine("GSConfig.ShowLeaderBoard"); }
}

public static class NativeAlertExample
{
	public static void ShowAlertMenu() { Console.WriteLine("NativeAlertExample.ShowAlertMenu"); }
}
