using UnityEngine;

/// <summary>
/// Remembers the name of the last level-select object tapped.
/// </summary>
public class LVScript : MonoBehaviour {
	public static string clicked_on;
}
