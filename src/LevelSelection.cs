/*
 * Places the world panels when the scene starts, then watches for left clicks. Start reads the
 * static WorldSelection.melsavoCountforLevels (1 to 4), moves the matching world's lock and unlock
 * objects to x 0 and moves the other three worlds' pairs to x 100. All moves go through iTween
 * with zero duration. Update does nothing while Sharetesting.ins.sharepanel is active; otherwise
 * it casts a ray from the main camera through the mouse on a left click.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	public GameObject levels;
	public int count;

	public GameObject previousBtn, nextBtn;

	public GameObject unlockWorld1, unlockWorld2, unlockWorld3, unlockWorld4;
	public GameObject lockWorld1, lockWorld2, lockWorld3, lockWorld4;

	// Use this for initialization
	void Start ()
	{




		// GetInt falls back to 1 when the "Level" key has never been saved, so a fresh install
		// logs 1.
		Debug.Log ("--- levelselection levels:::" + PlayerPrefs.GetInt ("Level", 1));






		// A value outside 1 to 4 matches none of these branches, which leaves all four worlds
		// where the scene placed them.
		if (WorldSelection.melsavoCountforLevels == 1) {
			
			Debug.Log ("count for levels 1");
			World1PosZero ();
			World2PosHundred ();
			World3PosHundred ();
			World4PosHundred ();
		
		}

		if (WorldSelection.melsavoCountforLevels == 2) {
			
			Debug.Log ("world 2 ");

			World2PosZero ();
			World1PosHundred ();
			World3PosHundred ();
			World4PosHundred ();
		}

		if (WorldSelection.melsavoCountforLevels == 3) {

			Debug.Log ("world 3 ");
			
			World3PosZero ();
			World1PosHundred ();
			World2PosHundred ();
			World4PosHundred ();
		}


		if (WorldSelection.melsavoCountforLevels == 4) {
			World4PosZero ();
			World1PosHundred ();
			World2PosHundred ();
			World3PosHundred ();
		}
	}

	/// <summary>
	/// Each of these helpers moves a world's lock and unlock objects together to the same target,
	/// so the pair stays aligned whichever one is shown.
	/// </summary>
	void World1PosZero ()
	{
		
		iTween.MoveTo (lockWorld1, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld1, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
	}

	void World2PosZero ()
	{
		
		iTween.MoveTo (lockWorld2, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld2, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
	}

	void World3PosZero ()
	{
		
		iTween.MoveTo (lockWorld3, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld3, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
	}

	void World4PosZero ()
	{
		
		iTween.MoveTo (lockWorld4, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld4, iTween.Hash ("x", 0, "y", 0, "time", 0, "easetype", "spring"));
	}

	void World1PosHundred ()
	{
		
		iTween.MoveTo (lockWorld1, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld1, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
	}

	void World2PosHundred ()
	{
		
		iTween.MoveTo (lockWorld2, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld2, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
	}

	void World3PosHundred ()
	{
		
		iTween.MoveTo (lockWorld3, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld3, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
	}

	void World4PosHundred ()
	{
		
		iTween.MoveTo (lockWorld4, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
		iTween.MoveTo (unlockWorld4, iTween.Hash ("x", 100, "y", 0, "time", 0, "easetype", "spring"));
	}

	
	void Update ()
	{
		// This early return stops clicks from being processed while the share panel is open.
		if (Sharetesting.ins.sharepanel.activeInHierarchy) {
			return;
		}
		Ray ray = new Ray ();
		//Create a new RaycastHit object to receive collision information
		RaycastHit hit = new RaycastHit ();
		// The ray is built every frame, but it is only cast on the frame the left button goes
		// down.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (ray, out hit)) {
				
			}
		}




	}
}
