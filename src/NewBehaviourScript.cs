/*
 * Attached objects get empty Start and Update methods that do nothing.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
