/*
 * Draws the bird's live score in the top-left corner of the game screen. Update copies
 * BirdScript.instance.score and raises the digit shift delta. OnGUI, scaled from a 480x800 layout,
 * draws the cloudscore badge and calls RenScore, which splits the value into digits for Number.
 * Nothing is drawn once BirdScript clears displayscore.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	Texture number0;
	Texture number1;
	Texture number2;
	Texture number3;
	Texture number4;
	Texture number5;
	Texture number7;
	Texture number6;
	Texture number8;
	Texture number9;
	float scoregameover;
	int highscore;
	int delta ;
	public float x;
	public float y;
	Texture cloudscore;


	void Start () {
		
		number0 = (Texture)Resources.Load ("Numbers/0");
		number1 = (Texture)Resources.Load ("Numbers/1");
		number2 = (Texture)Resources.Load ("Numbers/2");
		number3 = (Texture)Resources.Load ("Numbers/3");
		number4 = (Texture)Resources.Load ("Numbers/4");
		number5 = (Texture)Resources.Load ("Numbers/5");
		number6 = (Texture)Resources.Load ("Numbers/6");
		number7 = (Texture)Resources.Load ("Numbers/7");
		number8 = (Texture)Resources.Load ("Numbers/8");
		number9 = (Texture)Resources.Load ("Numbers/9");

		cloudscore = (Texture)Resources.Load ("cloudscore");
	}

	
	// Update is called once per frame
	void Update () {
		scoregameover = BirdScript.instance.score;

		// delta is only raised: it is 0 below 10, 35 from 10 and 70 from 100.
		if(scoregameover >= 10f) 
		{
			delta = 35;
		}
		if(scoregameover >= 100f) 
		{
			delta = 70;
		}
	}
	
	/// <summary>
	/// Draws a 38x44 digit only when score is exactly 0 to 9. Other values draw nothing.
	/// </summary>
	void Number(float score,float x, float y)
	{
		if (score == 0) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number0);
		}
		if (score == 1) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number1);
		}
		if (score == 2) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number2);
		}
		if (score == 3) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number3);
		}
		if (score == 4) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number4);
		}
		if (score == 5) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number5);
		}
		if (score == 6) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number6);
		}
		if (score == 7) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number7);
		}
		if (score == 8) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number8);
		}
		if (score == 9) {
			GUI.DrawTexture (new Rect (x, y, 38, 44), number9);
		}
	}
	
	
	/// <summary>
	/// With delta 35, 47 draws 4 at x and 7 at x+35. With delta 70, 123 draws 1 at x and 2 at x+35
	/// from the first branch, whose third value, 123-100-120 = -97, draws nothing. The 3 at x+70
	/// comes from the second branch, where 12 draws nothing.
	/// </summary>
	void RenScore(float x, float y)
	{
		if(scoregameover >= 100f) 
		{
			Number ((int)(scoregameover / 100),x - 70 +delta, y);
			Number ((int)(scoregameover - ((int)scoregameover / 100 * 100)) / 10,x - 35 +delta , y);
			Number (scoregameover - ((int)scoregameover / 100) * 100 - (int)(scoregameover / 10) * 10,  x + delta, y);
		}
		if(scoregameover >= 10f) 
		{
			Number ((int)(scoregameover / 10),x ,y);
			Number (scoregameover - ((int)(scoregameover  / 10)) * 10,x + delta , y);
		}
		
		// Draws only for scores below 10.
		Number ((int)scoregameover, x, y);
	}
	

	void OnGUI ()
	{
		float scaleX = (Screen.width) / 480f;
		float scaleY = (Screen.height) / 800f;
		GUIUtility.ScaleAroundPivot (new Vector2 (scaleX, scaleY), Vector2.zero);

		if (BirdScript.instance.displayscore == true) {
			// The badge is 78x57 layout units at (5, 5). The digits start at the public x and y.
			GUI.DrawTexture (new Rect (5, 5, 78, 57), cloudscore);
			RenScore (x , y);
		}
	}
}
