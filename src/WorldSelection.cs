using UnityEngine;

/// <summary>
/// The world chosen on the world screen, read by LevelSelection.
/// </summary>
public class WorldSelection : MonoBehaviour {
	public static int melsavoCountforLevels;
}
