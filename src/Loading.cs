using UnityEngine;

/// <summary>
/// The scene the loading screen goes on to.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;
}
