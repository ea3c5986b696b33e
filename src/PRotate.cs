using UnityEngine;

/// <summary>
/// Spins around local Z at 45 * rotateSpeed degrees per second; the default 10 gives 450 degrees
/// per second.
/// </summary>
public class PRotate : MonoBehaviour {
    public float rotateSpeed = 10;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Scaling by deltaTime keeps the speed the same at any frame rate.
        this.transform.Rotate(0,0,-45*rotateSpeed*Time.deltaTime);
    }
}
