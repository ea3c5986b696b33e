using UnityEngine;

/// <summary>
/// Holds the level being played: the one chosen on the level screen, saved under "Level".
/// </summary>
public class GameController : MonoBehaviour {
	public static int currentLevel;

	void Awake () {
		currentLevel = PlayerPrefs.GetInt ("Level", 1);
	}
}
