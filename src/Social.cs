using UnityEngine;

/// <summary>
/// Shares the round's score on Facebook. Its web share page does the work in the browser, for the
/// game's page on the store (the app id of the Moregame link).
/// </summary>
public class Social : MonoBehaviour {

	public void Feed () {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.skyrun&quote=My%20score%3A%20" + PlayerPrefs.GetInt("score"));
	}
}
