using UnityEngine;

public class ButtonTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			
			RaycastHit hit = new RaycastHit();
			// Any 3D collider under the tap loads scene 1. Which collider was hit is not checked.
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				Application.LoadLevel(1);
			}
		}	
	}
}
