/*
 * On a click or touch, reads the tag of the 2D collider under the pointer.
 */
using UnityEngine;

public class PlayAgain : MonoBehaviour {
	Social social;

	// Use this for initialization
	void Start () {

		social = GetComponent<Social>();


	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 touchposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A zero direction tests only the touched point itself.
			RaycastHit2D hit = Physics2D.Raycast(touchposition, Vector2.zero, Mathf.Infinity);
		
			// The tag "restart" loads scene 1. The other two tags call Feed on the Social
			// component or open a store page.
			if(hit.collider != null)
			{
				if(hit.collider.tag == "restart" )
				{
					
					Application.LoadLevel(1);
				}	


				if(hit.collider.tag == "facebook")
				{
					
					social.Feed();
				}					

				if(hit.collider.tag == "Moregame")
				{

					Application.OpenURL("market://details?id=com.example.skyrun");
				}	
		
			}
		}
	}
}
