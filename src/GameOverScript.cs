/*
 * Counts the final score and the high score up on the game-over screen and draws them with digit
 * textures and a medal. Update runs only while Background.displayscore is set. It raises
 * scoregameover toward the saved "score", writes the "highscore" pref as the count passes it, and
 * then counts highscore up. OnGUI is scaled from a 480x800 layout. It calls RenScore and
 * RenHighScore, which split each value into digits for Number.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	public static GameOverScript instance;
	GUISkin skin; //bien quan li font -  giao dien
	Texture background;
	Texture facebook;
	Texture M1;
	Texture M2;
	Texture M3;
	Texture moregame;
	Texture score;
	Texture bt_start;
	Texture twitter;
	Texture die;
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
	/// <summary>
	/// The displayed score, which climbs 0.2 per frame toward the saved "score".
	/// </summary>
	float scoregameover;
	/// <summary>
	/// Starts as the saved high score and climbs only after the score row has finished counting.
	/// </summary>
	float highscore;
	//hiển thị nền
	public bool displaybackground;
	public int x;
	public int y;

	//khớp điểm
	int delta;
	/// <summary>
	/// delta and delta2 shift the digits of the score and high-score rows: 0 below 10, 35 from 10
	/// and 70 from 100. They are only ever raised.
	/// </summary>
	int delta2;
	public float time;

	// Use this for initialization
	void Start () {
		instance = this;
		scoregameover =0;
		skin =  Resources.Load("GameOver") as GUISkin; //đưa font vào biến skin
		
		M1 = (Texture)Resources.Load ("Gameover/M1");
		M2 = (Texture)Resources.Load ("Gameover/M2");
		M3 = (Texture)Resources.Load ("Gameover/M3");
		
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

		highscore = PlayerPrefs.GetInt ("highscore");

	}
	
	// Update is called once per frame
	void Update () {
		// scoregameover keeps rising while it is at or below the saved score. A score of 5 takes
		// roughly 5 / 0.2 = 25 frames.
		time += Time.deltaTime;
		//bắt tầm hiển thị điểm số
		if(Background.instance.displayscore == true)
		{
			
		//bắt đồng bộ hiển thị điểm số
		if(scoregameover <= PlayerPrefs.GetInt ("score"))
			scoregameover += 0.2f;
				

				// A new record is saved during the count-up, truncated to int.
				if(scoregameover > PlayerPrefs.GetInt ("highscore")){
			
					PlayerPrefs.SetInt ("highscore", (int)scoregameover);
				}

		if((int)scoregameover >= 10) 
		{
			delta = 35;
		}
		if((int)scoregameover >= 100) 
		{
			delta = 70;
		}		

		// The high-score row starts only when the score row shows the final value. It climbs until
		// it passes the saved high score, which by then includes this run.
		if((int)scoregameover == PlayerPrefs.GetInt ("score") && highscore <=PlayerPrefs.GetInt ("highscore"))
		highscore +=0.2f;
		
		if((int)highscore >= 10) 
		{
			delta2 = 35;
		}
		if((int)highscore >= 100) 
		{
			delta2 = 70;
		}		
		}
		
	}

	//bắt số
	void Number(float score,float x, float y)
	{
		// Draws a 38x44 digit at (x, y) only for an exact value from 0 to 9. Any other value draws
		// nothing.
		if (score == 0) {
			GUI.DrawTexture (new Rect (x,y, 38, 44), number0);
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

	//hiện tị điểm số gameover
	void RenScore(float x, float y)
	{
		// Trace for 123 with delta 70. The first branch draws 1 at x and 2 at x+35, and its third
		// value, 123-100-120 = -97, draws nothing. The second branch draws nothing for 12 and
		// draws 3 at x+70. For 47 with delta 35, it draws 4 at x and 7 at x+35.
		if(((int)scoregameover) >= 100) 
		{
			Number ((int)scoregameover / 100, x - 70 +delta, y);
			Number ((int)(scoregameover - ((int)scoregameover / 100 * 100)) / 10, x - 35 +delta , y);
			Number ((int)scoregameover - ((int)scoregameover / 100) * 100 - (int)scoregameover / 10 * 10,  x + delta, y);
		}
		if (((int)scoregameover) >= 10) 
		{
			Number ((int)scoregameover / 10, x ,y);
			Number ((int)scoregameover - ((int)scoregameover  / 10) * 10, x + delta , y);
		}
		
		// This call draws only for scores below 10.
		Number ((int)scoregameover, x, y);
	}
	
	//hiển thị điểm
	void RenHighScore(float x, float y)
	{
		// Uses the same layout as RenScore, but with highscore and delta2.
		if(((int)highscore) >= 100) 
		{
			Number ((int)highscore / 100, x - 70 +delta2, y);
			Number (((int)highscore - ((int)highscore / 100) * 100) / 10, x - 35 +delta2 , y);
			Number ((int)highscore - ((int)highscore / 100) * 100 - ((int)highscore / 10) * 10,  x + delta2, y);
		}
		if (((int)highscore) >= 10) 
		{
			Number ((int)highscore / 10, x ,y);
			Number ((int)highscore - ((int)highscore / 10) * 10, x + delta2 , y);
		}
		
		Number ((int)highscore, x, y);
	}


	//hiển thị icon đánh giá
	void OnGUI ()
	{
		//font
		GUI.skin =	skin;
		//biến co giãn đa màn hình
		float scaleX = (Screen.width) / 480f;
		// On a 960x1600 screen both scales are 2, so every Rect below is doubled from the top-left
		// pivot.
		float scaleY = (Screen.height) / 800f;
		//hiện tỷ lệ cân bằng đa màn hình
		GUIUtility.ScaleAroundPivot (new Vector2 (scaleX, scaleY), Vector2.zero);

		if (Background.instance.displayscore == true) {

						// Both rows are anchored at x 300, with the score at y 210 and the high
						// score at y 330.
						RenScore (300, 210);
						RenHighScore (300, 330);

						//bắt điều kiện hiển thị icon dựa vào điểm số
						if ((int)scoregameover == PlayerPrefs.GetInt ("score") && (int)scoregameover > 0) {
								// The medal appears only once the count has reached a saved score
								// above 0. Below 50 it shows M1, from 50 to 99 M2, and from 100 up
								// M3, so 75 shows M2.
								if ((int)scoregameover < 50) 
								{
										GUI.DrawTexture (new Rect (30, 190, 168, 155), M1);
								}
								else if ((int)scoregameover < 100) 
								{
										GUI.DrawTexture (new Rect (30, 190, 168, 155), M2);
								}
								else 
								{
										GUI.DrawTexture (new Rect (30, 190, 168, 155), M3);
								}
				
						} 
				}
	}
}
