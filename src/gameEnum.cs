using UnityEngine;

/// <summary>
/// PlayerPrefs keys.
/// </summary>
public class gameEnum : MonoBehaviour {
	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string TotalScore = "TotalScore";
}
