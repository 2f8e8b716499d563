/*
 * Shows the menu's single GUI button on a 480x800 layout scaled to the screen. It plays the tap
 * sound on every Fire1 press, wherever it lands.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	Texture bt_start;
	Texture bt_score;
	GUISkin start;

	void Start () {
		start =  Resources.Load("Start") as GUISkin;
		bt_score = (Texture)Resources.Load ("bt_score");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1"))
			SoundEffectsHelper.Instance.tapbuttonSound();
	}
	void OnGUI () {

		float scaleX = (Screen.width) / 480f;
		float scaleY = (Screen.height) / 800f;
		GUIUtility.ScaleAroundPivot (new Vector2 (scaleX, scaleY), Vector2.zero);
		
		GUI.skin =	start;
		// The button shows the bt_score texture, and pressing it quits the application.
		if (GUI.Button (new Rect (162, 635, 156, 120), bt_score )) {
			Application.Quit ();
		} 
	}
	
	
}
