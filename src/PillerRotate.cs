/*
 * Spins the object every frame at 45 × rotateSpeed degrees per second in the negative direction:
 * around Y on levels 16 to 18, around Z on every other level.
 */
using UnityEngine;

public class PillerRotate : MonoBehaviour {
    public float rotateSpeed = 10;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
       

        if (GameController.currentLevel == 16 || GameController.currentLevel == 17 || GameController.currentLevel == 18)
        {
            this.transform.Rotate(0, -45 * rotateSpeed * Time.deltaTime, 0);
        }
        else
        {
            this.transform.Rotate(0, 0, -45 * rotateSpeed * Time.deltaTime);
        }
    }
}
