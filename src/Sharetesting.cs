using UnityEngine;

/// <summary>
/// Holds the share panel; the level-select scripts ignore taps while it is active.
/// </summary>
public class Sharetesting : MonoBehaviour {
	public static Sharetesting ins;
	public GameObject sharepanel;

	void Awake () {
		ins = this;
	}
}
