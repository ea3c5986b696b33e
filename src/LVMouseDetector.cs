/*
 * Handles clicks on a level-selection screen. Update casts a ray from the main camera on each
 * left-button press and starts a store search or a level or bow purchase by the hit object's name.
 * OnMouseDown on this object plays the click sound and loads a scene chosen by its name. Both
 * paths do nothing while the share panel is active. Level icons save their number under the
 * "Level" PlayerPrefs key before loading CharacterSelection.
 */
using UnityEngine;

public class LVMouseDetector : MonoBehaviour {
	/// <summary>
	/// When true, OnMouseDown ignores clicks on this object entirely.
	/// </summary>
	public bool isLocked;
	void Start () {
	
	}
	
	void LoadLevel(int levelNo)
	{											
		// The number is written to PlayerPrefs before the scene change, so it outlives the load.
		PlayerPrefs.SetInt ("Level",levelNo);
		Application.LoadLevel("CharacterSelection");
	}
	// Update is called once per frame
	void Update () {
		// Returning early while the share panel is shown keeps clicks behind it from firing
		// buttons.
		if(Sharetesting.ins.sharepanel.activeInHierarchy)
			return;
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0)) 
		{
			
			// Only the nearest collider along the ray is tested, so a closer collider hides any
			// button behind it.
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.gameObject.name == "moregames" || hit.collider.gameObject.name == "MoregamesBtn")
				{
					Application.OpenURL("market://search?q=pub:Sample Studio");
				}
				
				if(hit.collider.gameObject.name == "Unlock-levels")
					JStore.instance.BuyLevels();
				
				if(hit.collider.gameObject.name == "Unlock-bows")
					JStore.instance.BuyBows();
			}
		}		
	}
	
	/// <summary>
	/// Unity calls this when the pointer is pressed over this object's collider.
	/// </summary>
	void OnMouseDown () {
		if(Sharetesting.ins.sharepanel.activeInHierarchy)
			return;
		
		
		if (!isLocked && this.gameObject.activeInHierarchy) {
	
			// The name is recorded even when it matches no case below, in which case nothing else
			// happens.
			LVScript.clicked_on = this.gameObject.name;
			switch (this.gameObject.name)
		{
		// Each "IconN" maps to level N for N from 1 to 20; for example "Icon7" plays the click
		// sound and calls LoadLevel(7), saving 7 and loading CharacterSelection.
		case "Icon1":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(1);
			break;
			case "Icon2":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(2);
			break;
			case "Icon3":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(3);
			break;
			case "Icon4":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(4);
			break;
			case "Icon5":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(5);
			break;
			case "Icon6":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(6);
			break;
			case "Icon7":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(7);
			break;
			case "Icon8":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(8);
			break;
			case "Icon9":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(9);
			break;
			case "Icon10":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(10);
			break;
			case "Icon11":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(11);
			break;
			case "Icon12":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(12);
			break;
			case "Icon13":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(13);
			break;
			case "Icon14":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(14);
			break;
			case "Icon15":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(15);
			break;
			case "Icon16":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(16);
			break;
			case "Icon17":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(17);
			break;
			case "Icon18":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(18);
			break;
			case "Icon19":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(19);
			break;
			case "Icon20":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			LoadLevel(20);
			break;

		// These two cases load their scene directly and leave the saved "Level" value unchanged.
		case "home":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			Application.LoadLevel("MenuPage");
			break;

		case "backbtn":
			GameObject.Find ("ButtonclickSound").GetComponent<AudioSource>().Play ();
			Application.LoadLevel("WorldSelection");
			break;
			
			
		}
	}				
}
}
