using UnityEngine;

/// <summary>
/// Trigger attached to the ground; only collisions whose object name matches the arrow's clone name
/// are singled out.
/// </summary>
public class GroundCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter (Collision col)
    {
        if (col.gameObject.name == "arr(Clone)")
		{
			
		}
    }
}
